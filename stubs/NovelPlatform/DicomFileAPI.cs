// Stand-in for the host platform's DICOM file API: the NM detector module of an image, with one
// item per detector head.
using System.Collections.Generic;
using DicomFileAPI.NM;

namespace DicomFileAPI
{
    public static class TagHandler
    {
    }
}

namespace DicomFileAPI.NM
{
    public class NMDetectorItem
    {
        public string CollimatorGridName { get; set; } = "";
    }

    /// <summary>
    /// The image object and its DICOM file share one module, so both see the same items.
    /// </summary>
    public class NMDetectorModule
    {
        public List<NMDetectorItem> listDetectorInfoSQ = new List<NMDetectorItem>();

        public List<NMDetectorItem> GetDetectorInfoSQ()
        {
            return listDetectorInfoSQ;
        }
    }
}

namespace DicomFileAPI.NM.Base
{
    public interface IDicomFileNMBase
    {
        NMDetectorModule fodicomNMDetectorModule { get; }
    }

    public class DicomFileNM : IDicomFileNMBase
    {
        public DicomFileNM(NMDetectorModule detectorModule)
        {
            fodicomNMDetectorModule = detectorModule;
        }

        public NMDetectorModule fodicomNMDetectorModule { get; private set; }
    }
}

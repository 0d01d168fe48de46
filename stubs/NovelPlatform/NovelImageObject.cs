// Stand-in for the host platform's image object: an NM image that the host builds in memory, its
// frames of ushort pixels each carrying the nine values of its NM frame vector.
using System.Collections.Generic;
using System.Linq;
using DicomFileAPI.NM;
using DicomFileAPI.NM.Base;

namespace NovelImageObjectNS
{
    public class NovelFrame
    {
        private readonly ushort[] m_pixelData;

        /// <summary>
        /// The frame vector is in DICOM's order: energy window, detector, phase, rotation, R-R
        /// interval, time slot, slice, angular view, time slice.
        /// </summary>
        public NovelFrame(ushort[] pixelData, int[] frameVector)
        {
            m_pixelData = pixelData;
            FrameVector = frameVector;
        }

        internal int[] FrameVector { get; private set; }

        public T[] GetPixelData<T>()
        {
            return m_pixelData as T[];
        }
    }

    public class NovelInstance
    {
        private readonly List<NovelFrame> m_listFrames;

        /// <summary>
        /// pixelSpacing holds the row and column spacing in mm; an empty isotope name means the
        /// image names none.
        /// </summary>
        public NovelInstance(int nWidth, int nHeight, double[] pixelSpacing, List<NMDetectorItem> listDetectorInfoSQ,
            string strIsotopeName, List<NovelFrame> listFrames)
        {
            Width = nWidth;
            Height = nHeight;
            PixelSpacing = pixelSpacing;
            nMDetectorModule = new NMDetectorModule();
            nMDetectorModule.listDetectorInfoSQ = listDetectorInfoSQ;
            DcmFileObj = new DicomFileNM(nMDetectorModule);
            IsotopeName = strIsotopeName;
            m_listFrames = listFrames;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public double[] PixelSpacing { get; private set; }
        public NMDetectorModule nMDetectorModule { get; private set; }
        public IDicomFileNMBase DcmFileObj { get; private set; }
        internal string IsotopeName { get; private set; }

        public int GetFrameCount()
        {
            return m_listFrames.Count;
        }

        /// <summary>
        /// Returns the frames whose vector matches every argument that is not -1.
        /// </summary>
        public List<NovelFrame> GetFrame_NM(int nEnergyWindow, int nDetector, int nPhase, int nRotation, int nRRInterval,
            int nTimeSlot, int nSlice, int nAngularView, int nTimeSlice)
        {
            int[] selection = { nEnergyWindow, nDetector, nPhase, nRotation, nRRInterval, nTimeSlot, nSlice, nAngularView, nTimeSlice };
            return m_listFrames.Where(frame => selection.Select((nValue, i) => nValue == -1 || nValue == frame.FrameVector[i]).All(b => b)).ToList();
        }
    }
}

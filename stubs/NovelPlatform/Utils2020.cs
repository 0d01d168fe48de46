// Stand-in for the host platform's nuclide lookup: the isotope that an image names.
using NovelImageObjectNS;
using NovelIncidenceEnergyControllerNS;

namespace NovelIncidenceEnergyControllerNS
{
    public class IsotopeInfo4Recon
    {
        public string IsotopeName { get; set; }
    }
}

namespace Utils2020
{
    public static class utils
    {
        /// <summary>
        /// Returns null when there is no image or the image names no isotope.
        /// </summary>
        public static IsotopeInfo4Recon getNuclideInfo(NovelInstance inst)
        {
            if (inst == null || string.IsNullOrEmpty(inst.IsotopeName))
            {
                return null;
            }
            return new IsotopeInfo4Recon { IsotopeName = inst.IsotopeName };
        }
    }
}

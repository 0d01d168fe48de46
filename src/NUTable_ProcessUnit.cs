/*
 * Runs a native non-uniformity table algorithm on one detector's frames and reads back its result.
 * SetInputData must come first. Calculate then writes a timestamped .par file and a raw Input.dat
 * under SystemAlgorithDll in the working directory, and passes the .par path to the native handle.
 * The .par names Output.dat, and CalcDistribution and SaveEvenTable both read that file.
 * m_nuTableParam is the state shared by these calls, so they only work after Calculate has set it.
 * Release unloads the handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NovelProtocolInterface;

using System.IO;
using AlgorithCSWrapper;
using NovelPathHelper;
using System.Diagnostics;
using DicomFileAPI.NM;
using DicomFileAPI;
using NovelImageObjectNS;
using NovelCommControllerNS;
using NovelGeneralCreatorNS;
using DicomFileAPI.NM.Base;
using NovelIncidenceEnergyControllerNS;
using NovelMedicalPlatformConfigNS;
using System.Windows;
using Utils2020;
using static DicomFileAPI.TagHandler;

namespace NovelQANonUniformityTableActivityNS
{
    /// <summary>
    /// The numeric value is passed on as an int when the UMAP file name is saved, so the order
    /// fixes the codes: INTRIN 0, HEGP 1, LEGP 2, LEHR 3, MPH 4.
    /// </summary>
    public enum CollType
    {
        COLL_INTRIN = 0,
        COLL_HEGP,
        COLL_LEGP,
        COLL_LEHR,
        COLL_MPH
    }
    public class NUTableProcessUnit
    {
        /// <summary>
        /// Detector number. It selects frames in GetImgData and goes into the saved calibration
        /// file name.
        /// </summary>
        private int m_nDetNum = 1;
        private NovelInstance m_inputInst = null;
        private NUTableParam m_nuTableParam = new NUTableParam();
        private IntPtr m_Algorithm = IntPtr.Zero;

        public NUTableProcessUnit()
        {
            System.Diagnostics.Debug.WriteLine("NUTableProcessUnit Begin");
            string strDLLName = "UniformTableDLL";
            m_Algorithm = AlgorithWrapper.InitAlgorith(strDLLName, "", "UniformTableDLL");
            System.Diagnostics.Debug.WriteLine("NUTableProcessUnit end");
        }
        public void Release()
        {
            // After this the handle is zero, and a later Calculate would pass IntPtr.Zero to the
            // wrapper.
            AlgorithWrapper.UnloadAlgorith(m_Algorithm);
            m_Algorithm = IntPtr.Zero;
        }

        public bool Calculate()
        {
            string strParFilePath = "";
            // 初始化临时文件
            if (!PrepareParam(ref this.m_nuTableParam, ref strParFilePath)) return false;

            // 将输入数据写入Dat文件
            // PrepareParam has already set strOrigDataName, so the raw input is written under the
            // same timestamped prefix. The algorithm is given the .par path, not the .dat path.
            if (!SaveInputDataFile(m_nuTableParam.strOrigDataName, m_inputInst))
            {
                return false;
            }
            // Any non-zero result from the native call is treated as failure and reported to the
            // user.
            int nResult = AlgorithWrapper.Calculate(m_Algorithm, strParFilePath, "", 0);
            if (nResult != 0)
            {
                MessageBox.Show("计算出错， 请查找问题");
                return false;
            }
            return true;
        }

        // 初始化算法参数
        private bool PrepareParam(ref NUTableParam param, ref string strParFilePath)
        {
            // Without input from SetInputData, nothing is written and false is returned silently.
            if (m_inputInst == null)
            {
                return false;
            }
            // 初始化临时文件
            // 文件路径为当前运行文件加
            string strRootPath = Directory.GetCurrentDirectory() + "\\" + "SystemAlgorithDll" + "\\";
            // The prefix is a millisecond timestamp under the working directory. For a prefix P,
            // the files are PInput.dat, POutput.dat and P.par. Two calls within the same
            // millisecond would share names, and SaveInputDataFile would then keep the existing
            // input file.
            strParFilePath = strRootPath + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            param.strOrigDataName = strParFilePath + "Input.dat";
            param.strOutputDataName = strParFilePath + "Output.dat";
            param.nOrigDataOffset = 0;
            param.nOutputOffset = 0;

            param.nXImageSize = m_inputInst.Width;
            param.nYImageSize = m_inputInst.Height;

            // 设置探头的XPixelSize、YPixelSize
            param.fXPixelSize = Convert.ToSingle(m_inputInst.PixelSpacing[1]);
            param.fYPixelSize = Convert.ToSingle(m_inputInst.PixelSpacing[0]);

            // 有效FOV范围
            var strHeight = NovelMedicalPlatformConfig.Instance().GetAttributeValue(
                "SystemConfig\\ScanConfig\\FieldOfViewDimensions",
                "Height");
            var strWidth = NovelMedicalPlatformConfig.Instance().GetAttributeValue(
                "SystemConfig\\ScanConfig\\FieldOfViewDimensions",
                "Width");
            // The configured field of view is halved. A configured Width of "400" gives
            // fXEffectFOVWidth 200. The string is parsed with the current culture.
            param.fXEffectFOVWidth = Convert.ToSingle(strWidth) * 0.5f;
            param.fYEffectFOVWidth = Convert.ToSingle(strHeight) * 0.5f;

            // ".par" is appended only after the .dat names are built, so those names do not
            // contain it.
            strParFilePath += ".par";
            return NUTableParam_InputFile.SaveNUTable_InputFile(strParFilePath, param);
        }

        private bool SaveInputDataFile(string strFilePath, NovelInstance inst)
        {
            // An empty path or null instance fails. If the file already exists it is reused as is
            // and not rewritten.
            if (strFilePath.Length == 0) return false;
            if (inst == null) return false;

            // 已经存在文件，不需要写入
            if (!File.Exists(strFilePath))
            {
                using (BinaryWriter bw = new BinaryWriter(File.Open(strFilePath, FileMode.Create)))
                {
                    byte[] byteImgData = null;
                    if (!GetImgData(ref byteImgData, inst))
                    {
                        return false;
                    }

                    // The file holds only raw float bytes, with no header, which is why the
                    // offsets in the param are set to 0.
                    bw.Write(byteImgData);
                }
            }
            return true;
        }

        // 设置输入数据
        public void SetInputData(NovelInstance inputData, int nDetNum)
        {
            m_inputInst = inputData;
            m_nDetNum = nDetNum;
        }

        // 将图像转化为byte[]数据
        private bool GetImgData(ref byte[] byteImgData, NovelInstance inst)
        {
            if (inst == null) return false;

            // 所有探头，含有多少个
            var detectorInfoSQ = inst.nMDetectorModule.listDetectorInfoSQ;

            int nDetector = this.DetNum; // 探头
            int nGate = -1;    // 能量窗

            int nImgWidth = inst.Width;
            int nImgHeight = inst.Height;

            // Frames per detector is the total frame count divided by the number of detectors,
            // using integer division. For example, 120 frames with 2 detectors gives 60.
            int nFrameCntFromFile = (int)(inst.GetFrameCount() / detectorInfoSQ.Count);

            // 需要计算的图像
            var curImgInst = inst.GetFrame_NM(-1, nDetector, -1, -1, nGate, -1, -1, -1, -1);
            // The frames selected for this detector must number exactly the per-detector count, or
            // no data is produced.
            if (curImgInst == null || nFrameCntFromFile != curImgInst.Count)
            {
                return false;
            }

            // 帧数*图像大小
            int length = nImgWidth * nImgHeight * nFrameCntFromFile;
            // Frames are stored one after another, with each frame's pixels in the order
            // GetPixelData returns them. Each ushort is widened to float. For example, 128x128
            // pixels over 2 frames gives 32768 floats.
            float[] inputImg = new float[length];   // 内存中矩阵

            for (int i = 0; i < nFrameCntFromFile; ++i)
            {
                ushort[] pixelData = curImgInst[i].GetPixelData<ushort>();
                if (pixelData == null)
                {
                    return false;
                }
                for (int j = 0; j < nImgWidth * nImgHeight; ++j)
                {
                    inputImg[i * nImgWidth * nImgHeight + j] = pixelData[j];
                }
            }

            // Four bytes per float. BlockCopy copies the floats' raw bytes in machine byte order,
            // so 32768 floats become 131072 bytes.
            byteImgData = new byte[length * 4];
            Buffer.BlockCopy(inputImg, 0, byteImgData, 0, byteImgData.Length);
            return true;
        }

        /// <summary>
        /// Builds a 256-bin histogram of the algorithm output, log-scaled as log10(count+1). The
        /// bins occupy indices 0 to 255 only when the list passed in is null or empty, because
        /// entries are appended and never cleared.
        /// </summary>
        public bool CalcDistribution(ref List<float> listDistribution)
        {
            int nLength = 256;
            float fScaling = 1.0f;

            if (listDistribution == null)
            {
                listDistribution = new List<float>();
            }

            if (!File.Exists(m_nuTableParam.strOutputDataName))
            {
                return false;
            }

            byte[] byteImgData = File.ReadAllBytes(m_nuTableParam.strOutputDataName);
            if (byteImgData == null)
            {
                return false;
            }
            // The output must hold exactly one image of X by Y floats. Any other length fails.
            if (byteImgData.Length != m_nuTableParam.nXImageSize*m_nuTableParam.nYImageSize*4)
            {
                return false;
            }

            List<float> listPixelValue = new List<float>();
            float[] imgData = new float[m_nuTableParam.nXImageSize * m_nuTableParam.nYImageSize];
            Buffer.BlockCopy(byteImgData, 0, imgData, 0, byteImgData.Length);
            for (int i = 0; i < m_nuTableParam.nXImageSize * m_nuTableParam.nYImageSize; i++)
            {
                listPixelValue.Add(imgData[i]);
            }

            float fMin = listPixelValue.Min();
            float fMax = listPixelValue.Max();
            float fRate = fMax - fMin;
            // If every pixel has the same value, scaling becomes 0 and all pixels fall into bin 0.
            if (Math.Abs(fRate) < 1.0e-6)
            {
                fScaling = 0.0f;
            }
            else
            {
                // Values are mapped linearly onto 0 to 255. For example, with min 10 and max 265,
                // scaling is 1, so a value of 138 goes to bin 128. Convert.ToInt32 rounds halves
                // to even.
                fScaling = (nLength - 1) / fRate;
            }

            for (int i = 0; i < nLength; i++)
            {
                listDistribution.Add(0.0f);
            }

            for (int i = 0; i < m_nuTableParam.nYImageSize; i++)
            {
                for (int j = 0; j < m_nuTableParam.nXImageSize; j++)
                {
                    int nIndex = Convert.ToInt32(fScaling * (listPixelValue[i * m_nuTableParam.nXImageSize + j] - fMin));
                    if (nIndex < 0) nIndex = 0;
                    if (nIndex >= nLength) nIndex = nLength - 1;
                    listDistribution[nIndex] += 1.0f;
                }
            }

            for (int i = 0; i < nLength; i++)
            {
                // An empty bin gives 0. A bin with 9 pixels gives log10(10) = 1.
                listDistribution[i] = Convert.ToSingle(Math.Log10(listDistribution[i] + 1));
            }
            return true;
        }

        public bool SaveEvenTable()
        {
            if (!File.Exists(m_nuTableParam.strOutputDataName))
            {
                return false;
            }

            byte[] byteImgData = File.ReadAllBytes(m_nuTableParam.strOutputDataName);
            if (byteImgData == null)
            {
                return false;
            }

            // 探头表单配置
            CalibrationTableHeader.CalibrationTableInfo info = new CalibrationTableHeader.CalibrationTableInfo();
            info.dataInfo.eFormat = CalibrationTableHeader.DataFormat.CAL_FLOAT;
            // The declared data length comes from the param sizes, not from the length of the file
            // that was read.
            info.dataInfo.nDataLength = Convert.ToUInt32(m_nuTableParam.nXImageSize * m_nuTableParam.nYImageSize* 4);

            {
                Novel_UMAP_CalibrationHelper helper = new Novel_UMAP_CalibrationHelper();
                string strDateTime= DateTime.Now.ToString("yyyyMMdd.HHmmss");
                // If no nuclide information is found, false is returned before any file name is
                // recorded or anything is written.
                IsotopeInfo4Recon nuclideInfo =  utils.getNuclideInfo(m_inputInst);
                if (nuclideInfo == null) return false;
                string strDETUMAPFileName = helper.GetDET_UMAP_FileName(m_nDetNum, nuclideInfo.IsotopeName, strDateTime);
                string strSavePath = helper.GetDETUMAP_CaliFilePath();
                strSavePath = Path.Combine(strSavePath, strDETUMAPFileName);
                CollType ct = GetCollType(m_inputInst);
                // The file name is recorded for this detector, isotope and collimator type before
                // the table is written. A write failure after this still returns false.
                if (!helper.SaveCurrentDET_UMAP_FileName(m_nDetNum, nuclideInfo.IsotopeName, strDETUMAPFileName, (int)ct))
                { return false; }

                bool bIsWriteSuccess = CalibrationTableHeader.CalibrationTableInfo.WriteToCalFile(
                    strSavePath,
                    info,
                    byteImgData);
                return bIsWriteSuccess;
            }
        }
        /// <summary>
        /// Reads the collimator name of the first detector item and matches it exactly,
        /// case-sensitive. A null instance, an empty list or an unrecognized name all give
        /// COLL_INTRIN.
        /// </summary>
        CollType GetCollType( NovelInstance inst)
        {
            CollType ctRetValue = CollType.COLL_INTRIN;
            if (inst == null) { return ctRetValue; }
            List<NMDetectorItem> nmDetectorItems = ((inst.DcmFileObj as IDicomFileNMBase).fodicomNMDetectorModule.GetDetectorInfoSQ()) ;
            if (nmDetectorItems.Count == 0) return CollType.COLL_INTRIN;
            NMDetectorItem nmDetectorInfo = nmDetectorItems[0];
            string strCollimatorGridName = nmDetectorInfo.CollimatorGridName;
            if (String.Compare(strCollimatorGridName,"INTRIN")==0)
            {
                ctRetValue = CollType.COLL_INTRIN;
            }    
            else if (String.Compare(strCollimatorGridName, "LEHR") == 0)
            {
                ctRetValue = CollType.COLL_LEHR;
            }    
            else if (String.Compare(strCollimatorGridName,"LEGP")==0)
            {
                ctRetValue = CollType.COLL_LEGP;
            }    
            else if (String.Compare(strCollimatorGridName, "HEGP") == 0)
            {
                ctRetValue = CollType.COLL_HEGP;
            }    
            else if (String.Compare(strCollimatorGridName, "MPH") == 0)
            {
                ctRetValue = CollType.COLL_MPH;
            }    
            return ctRetValue;
        }
        public int DetNum
        {
            get { return m_nDetNum; }
        }
        public INovelActivity Activity { get; set; }
    }
}

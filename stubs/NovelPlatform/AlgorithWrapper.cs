// Stand-in for the algorithm wrapper and the native library UniformTableDLL that it loads: computes
// the non-uniformity correction table from the .par file and the input data, and writes the output
// file.
using System;
using System.Collections.Generic;
using System.IO;

namespace AlgorithCSWrapper
{
    public static class AlgorithWrapper
    {
        private const int ALGORITH_OK = 0;
        private const int ALGORITH_ERR_HANDLE = 1;
        private const int ALGORITH_ERR_FILE = 2;
        private const int ALGORITH_ERR_SIZE = 3;

        private static readonly HashSet<IntPtr> m_setHandles = new HashSet<IntPtr>();
        private static long m_nLastHandle = 0;

        /// <summary>
        /// All three arguments are ignored and no library is loaded here; the handle is just the
        /// next value of a counter, whereas the wrapper this stands in for loads the named native
        /// library.
        /// </summary>
        public static IntPtr InitAlgorith(string strDllName, string strDllPath, string strAlgorithName)
        {
            IntPtr handle = new IntPtr(++m_nLastHandle);
            m_setHandles.Add(handle);
            return handle;
        }

        public static bool UnloadAlgorith(IntPtr handle)
        {
            return m_setHandles.Remove(handle);
        }

        public static void UnloadDll()
        {
            m_setHandles.Clear();
        }

        /// <summary>
        /// Sums the input's X*Y float32 frames and writes one X*Y float32 frame: inside the
        /// effective FOV (centre plus or minus XEffectFOVWidth / YEffectFOVWidth mm), a pixel with
        /// counts gets the mean count of those pixels divided by its own; every other pixel gets 1.
        /// </summary>
        public static int Calculate(IntPtr handle, string strParFilePath, string strExtParam, int nMode)
        {
            if (!m_setHandles.Contains(handle))
            {
                return ALGORITH_ERR_HANDLE;
            }

            Dictionary<string, string> dictParam = new Dictionary<string, string>();
            byte[] byteInput;
            int nX, nY, nOrigOffset, nOutputOffset;
            float fXPixelSize, fYPixelSize, fXEffectFOV, fYEffectFOV;
            try
            {
                // 每行为 "Key:= value;"
                foreach (string strLine in File.ReadAllLines(strParFilePath))
                {
                    int nIdx = strLine.IndexOf(":=");
                    if (nIdx > 0)
                    {
                        dictParam[strLine.Substring(0, nIdx).Trim()] = strLine.Substring(nIdx + 2).Trim().TrimEnd(';').Trim();
                    }
                }
                nX = int.Parse(dictParam["XImageSize"]);
                nY = int.Parse(dictParam["YImageSize"]);
                nOrigOffset = int.Parse(dictParam["OrigDataOffset"]);
                nOutputOffset = int.Parse(dictParam["OutputOffset"]);
                fXPixelSize = float.Parse(dictParam["XPixelSize"]);
                fYPixelSize = float.Parse(dictParam["YPixelSize"]);
                fXEffectFOV = float.Parse(dictParam["XEffectFOVWidth"]);
                fYEffectFOV = float.Parse(dictParam["YEffectFOVWidth"]);
                byteInput = File.ReadAllBytes(dictParam["OrigDataName"]);
            }
            catch (Exception)
            {
                return ALGORITH_ERR_FILE;
            }

            int nFramePixels = nX * nY;
            int nDataBytes = byteInput.Length - nOrigOffset;
            if (nFramePixels <= 0 || nDataBytes <= 0 || nDataBytes % (nFramePixels * 4) != 0)
            {
                return ALGORITH_ERR_SIZE;
            }
            float[] inputData = new float[nDataBytes / 4];
            Buffer.BlockCopy(byteInput, nOrigOffset, inputData, 0, nDataBytes);

            // 各帧求和
            double[] sumData = new double[nFramePixels];
            for (int i = 0; i < inputData.Length; i++)
            {
                sumData[i % nFramePixels] += inputData[i];
            }

            // 有效FOV内有计数的像素
            bool[] bInFOV = new bool[nFramePixels];
            double dTotal = 0;
            int nInFOV = 0;
            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX; x++)
                {
                    int i = y * nX + x;
                    double dXmm = (x + 0.5 - nX * 0.5) * fXPixelSize;
                    double dYmm = (y + 0.5 - nY * 0.5) * fYPixelSize;
                    bInFOV[i] = Math.Abs(dXmm) <= fXEffectFOV && Math.Abs(dYmm) <= fYEffectFOV && sumData[i] > 0;
                    if (bInFOV[i])
                    {
                        dTotal += sumData[i];
                        nInFOV++;
                    }
                }
            }

            float[] tableData = new float[nFramePixels];
            for (int i = 0; i < nFramePixels; i++)
            {
                tableData[i] = bInFOV[i] ? Convert.ToSingle(dTotal / nInFOV / sumData[i]) : 1.0f;
            }
            byte[] byteOutput = new byte[nFramePixels * 4];
            Buffer.BlockCopy(tableData, 0, byteOutput, 0, byteOutput.Length);
            try
            {
                using (FileStream fs = new FileStream(dictParam["OutputDataName"], FileMode.Create))
                {
                    fs.Seek(nOutputOffset, SeekOrigin.Begin);
                    fs.Write(byteOutput, 0, byteOutput.Length);
                }
            }
            catch (Exception)
            {
                return ALGORITH_ERR_FILE;
            }
            return ALGORITH_OK;
        }
    }
}

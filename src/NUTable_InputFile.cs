/*
 * Writes the parameter file for the non-uniformity table algorithm by copying a template file line
 * by line. The values come from an NUTableParam. A template line is rewritten only when its
 * space-trimmed text starts with one of the keys in NUTable_Setting_String. The key's index, which
 * matches the NUTable_Setting enum, selects the field and its number format. Every other template
 * line is copied unchanged. On any failure a message box is shown and false is returned.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using NovelPathHelper;
using System.Windows;

namespace NovelQANonUniformityTableActivityNS
{
    /// <summary>
    /// Holds the values that go into the parameter file. The process unit fills it before the file
    /// is written. It later reads the output path and image sizes back from it.
    /// </summary>
    public class NUTableParam
    {
        public string strOrigDataName = "";
        public string strOutputDataName = "";
        public int nOrigDataOffset = 0;
        public int nOutputOffset = 0;
        public int nXImageSize = 0;
        public int nYImageSize = 0;
        public float fXPixelSize = 0;
        public float fYPixelSize = 0;
        public float fXEffectFOVWidth = 0.0f;
        public float fYEffectFOVWidth = 0.0f;
    }

    public class NUTableParam_InputFile
    {
        /// <summary>
        /// Each value is an index into NUTable_Setting_String, so the order here must match that
        /// array. NUTable_Total_Number sets the array length.
        /// </summary>
        private enum NUTable_Setting
        {
            NUTable_OrigDataName = 0,
            NUTable_OutputDataName,
            NUTable_OrigDataOffset,
            NUTable_OutputOffset,
            NUTable_XImageSize,
            NUTable_YImageSize,
            NUTable_XPixelSize,
            NUTable_YPixelSize,
            NUTable_XEffectFOVWidth,
            NUTable_YEffectFOVWidth,
            NUTable_Total_Number
        }
        /// <summary>
        /// Each key keeps its trailing ":= " and space. A template line must begin with exactly
        /// this text to be replaced. Because every key ends in ":= " and no key is a prefix of
        /// another, at most one key can match a line.
        /// </summary>
        public static readonly string[] NUTable_Setting_String = new string[(int)NUTable_Setting.NUTable_Total_Number]{
            "OrigDataName:= ",
            "OutputDataName:= ",
            "OrigDataOffset:= ",
            "OutputOffset:= ",
            "XImageSize:= ",
            "YImageSize:= ",
            "XPixelSize:= ",
            "YPixelSize:= ",
            "XEffectFOVWidth:= ",
            "YEffectFOVWidth:= "
        };

        public static bool SaveNUTable_InputFile(string strFilePath, NUTableParam param)
        {
            string strTemplateParam = AlgorithmHelper.AlgorithmNEMA_TemplatesPath + "\\UniformTable_Template.par";
            if (!File.Exists(strTemplateParam))
            {
                System.Windows.MessageBox.Show("非均匀性校正表算法模板参数文件不存在");
                return false;
            }
            try
            {
                // The template is read as UTF-8. The output file uses the StreamWriter default
                // encoding.
                using (StreamReader sr = new StreamReader(strTemplateParam, Encoding.GetEncoding("UTF-8")))
                using (StreamWriter sw = new StreamWriter(strFilePath))
                {
                    string strLine = "";
                    while (!sr.EndOfStream)
                    {
                        bool bHasWrite = false;
                        strLine = sr.ReadLine();
                        // Only spaces are trimmed, so a line indented with tabs does not start
                        // with a key and is copied unchanged.
                        var str = strLine.Trim(' ');
                        int nIdx = Array.FindIndex(NUTable_Setting_String, 0, (string s) => str.Contains(s) && str.StartsWith(s));
                        if (nIdx != -1)
                        {
                            bHasWrite = true;
                            // The rewritten line is the key, the value, ";" and "\n". Anything
                            // after the key on the template line is dropped.
                            sw.Write(NUTable_Setting_String[nIdx]);
                            switch (nIdx)
                            {
                                case (int)(NUTable_Setting.NUTable_OrigDataName):
                                    sw.Write(param.strOrigDataName);
                                    break;
                                case (int)(NUTable_Setting.NUTable_OutputDataName):
                                    sw.Write(param.strOutputDataName);
                                    break;
                                case (int)(NUTable_Setting.NUTable_OrigDataOffset):
                                    sw.Write(param.nOrigDataOffset);
                                    break;
                                case (int)(NUTable_Setting.NUTable_OutputOffset):
                                    sw.Write(param.nOutputOffset);
                                    break;
                                case (int)(NUTable_Setting.NUTable_XImageSize):
                                    sw.Write(param.nXImageSize);
                                    break;
                                case (int)(NUTable_Setting.NUTable_YImageSize):
                                    sw.Write(param.nYImageSize);
                                    break;
                                case (int)(NUTable_Setting.NUTable_XPixelSize):
                                    // Pixel sizes get nine decimals and FOV widths get two, both
                                    // in the current culture. For example, 4 becomes "4.000000000"
                                    // and 200.5 becomes "200.50".
                                    sw.Write(string.Format("{0:F9}", param.fXPixelSize));
                                    break;
                                case (int)(NUTable_Setting.NUTable_YPixelSize):
                                    sw.Write(string.Format("{0:F9}", param.fYPixelSize));
                                    break;
                                case (int)(NUTable_Setting.NUTable_XEffectFOVWidth):
                                    sw.Write(string.Format("{0:F2}", param.fXEffectFOVWidth));
                                    break;
                                case (int)(NUTable_Setting.NUTable_YEffectFOVWidth):
                                    sw.Write(string.Format("{0:F2}", param.fYEffectFOVWidth));
                                    break;
                                default:
                                    break;
                            }
                            // Replaced lines end in a bare "\n", while copied lines below end in
                            // WriteLine's Environment.NewLine.
                            sw.Write(";"+"\n");
                        }

                        if (!bHasWrite)
                        {
                            sw.WriteLine(strLine);
                        }
                    }
                    sw.Flush();
                    sw.Close();
                    sr.Close();
                }
                // The template must exist and every read and write must succeed. Any exception is
                // caught, its message is shown, and false is returned.
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("非均匀性校正表参数文件读写异常，{0:S}", ex.Message));
                return false;
            }
        }
    }
}

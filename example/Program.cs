// Example host: does the host platform's part, and no more, to load the plug-in through DllMain,
// bind one flood image per head and run the activity's steps in a window. Runs on Windows only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using DicomFileAPI.NM;
using NovelGeneralActivity;
using NovelGeneralCreatorNS;
using NovelGeneralFactoryNS;
using NovelImageObjectNS;

namespace NovelQANUTableExampleNS
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            INovelGeneralCreator creator = new DllMain().CreateGFCreator();
            NovelGeneralActivity.NovelGeneralActivity activity = creator.CreateObject(creator.GFClassList[0]) as NovelGeneralActivity.NovelGeneralActivity;

            // 每个探头一幅泛源图像
            for (int nDet = 1; nDet <= 2; nDet++)
            {
                ActivityInputer inputer = new ActivityInputer();
                inputer.DataSource.DataBody = CreateFloodImage(nDet);
                activity.Inputers.Add(inputer);
            }

            // 算法的工作目录，由平台安装时创建
            Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "SystemAlgorithDll"));

            activity.Init();
            Window window = new Window();
            window.Title = activity.ActivityName;
            window.Width = 1000;
            window.Height = 800;
            window.Content = activity.ActivityDisplayWidget;
            // Runs LoadImage, then Calc for the ticked heads, once the panel is on screen.
            window.ContentRendered += (sender, e) => activity.RestartStep(0, null);
            window.Closed += (sender, e) => activity.Uninit();
            new Application().Run(window);
        }

        /// <summary>
        /// A 64x64 flood image of one head, made in memory since no camera is here: four frames
        /// carrying the head's detector number, with counts that fall off from the centre and a
        /// pattern that differs per head, so the table is not flat.
        /// </summary>
        private static NovelInstance CreateFloodImage(int nDet)
        {
            const int nSize = 64;
            List<NovelFrame> listFrames = new List<NovelFrame>();
            for (int nFrame = 0; nFrame < 4; nFrame++)
            {
                ushort[] pixelData = new ushort[nSize * nSize];
                for (int y = 0; y < nSize; y++)
                {
                    for (int x = 0; x < nSize; x++)
                    {
                        int nFalloff = 4 * (Math.Abs(x - nSize / 2) + Math.Abs(y - nSize / 2));
                        pixelData[y * nSize + x] = Convert.ToUInt16(1000 - nFalloff + 40 * nDet * ((x + y + nFrame) % 3));
                    }
                }
                listFrames.Add(new NovelFrame(pixelData, new int[] { 1, nDet, 1, 1, 1, 1, 1, 1, 1 }));
            }

            List<NMDetectorItem> listDetectorInfoSQ = new List<NMDetectorItem>();
            listDetectorInfoSQ.Add(new NMDetectorItem { CollimatorGridName = "LEHR" });
            return new NovelInstance(nSize, nSize, new double[] { 8.0, 8.0 }, listDetectorInfoSQ, "Tc99m", listFrames);
        }
    }
}

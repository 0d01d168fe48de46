/*
 * Checks the plug-in from the host's side and its calibration file format with xUnit. The creator
 * built by DllMain must list one activity class and build it by that name. WriteToCalFile must lay
 * out the table header and then the data at fixed offsets. The equality operators of
 * CalibrationTableInfo must look at nested fields. The write test deletes its temporary file right
 * after reading it back and before checking the contents, so a failing content assertion leaves no
 * file behind.
 */
using System;
using System.IO;
using NovelGeneralCreatorNS;
using NovelGeneralFactoryNS;
using NovelQANonUniformityTableActivityNS;
using Xunit;
using static NovelQANonUniformityTableActivityNS.CalibrationTableHeader;

namespace NovelQANonUniformityTableActivityNS.Tests
{
    public class NovelQANonUniformityTableActivityTests
    {
        [Fact]
        public void HostCreatesTheActivityByItsClassName()
        {
            INovelGeneralCreator creator = new DllMain().CreateGFCreator();

            Assert.Equal(new[] { "NovelQANonUniformityTableActivity" }, creator.GFClassList);
            NovelQANonUniformityTableActivity activity = creator.CreateObject(creator.GFClassList[0]) as NovelQANonUniformityTableActivity;
            Assert.NotNull(activity);
            Assert.Equal("NovelQANonUniformityTableActivity", activity.ActivityName);
            // A class name outside GFClassList must give null, not an exception.
            Assert.Null(creator.CreateObject("UnknownActivity"));
        }

        [Fact]
        public void WriteToCalFileWritesTheHeaderThenTheData()
        {
            CalibrationTableInfo info = new CalibrationTableInfo();
            info.tableInfo.eCalTable = CalTableType.UMAP;
            info.tableInfo.eCollimator = CollimatorType.INTRIN;
            info.tableInfo.eNuclide = NuclideType.None;
            info.tableInfo.eDetector = DetectorType.Detector2;
            info.tableInfo.stCreateTime.nYear = 2026;
            info.tableInfo.stCreateTime.nSeconds = 59;
            info.dataInfo.nMatrix_X = 64;
            info.dataInfo.nMatrix_Y = 32;
            info.dataInfo.fPixelSize_X = 2.5f;
            info.dataInfo.fPixelSize_Y = 4.0f;
            info.dataInfo.eFormat = DataFormat.CAL_FLOAT;
            info.dataInfo.nDataLength = 8;
            // nDataLength is 8 while data holds 9 bytes; the file length and the last assertion
            // show that only nDataLength bytes are written and the ninth is dropped.
            byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            string strFile = Path.GetTempFileName();

            Assert.True(CalibrationTableInfo.WriteToCalFile(strFile, info, data));

            byte[] file = File.ReadAllBytes(strFile);
            File.Delete(strFile);
            // The file is exactly the header plus nDataLength bytes, so the header has a fixed
            // size and nothing comes between it and the data.
            Assert.Equal(FILE_HEADER_SIZE + 8, file.Length);
            Assert.Equal(new byte[] { 3, 0, 255, 255, 1, 26, 1, 1, 0, 0, 59 }, file[0..11]);
            // The data-info block starts at TABLE_INFO_SIZE with two 16-bit matrix sizes, then two
            // float pixel sizes at offsets 4 and 8.
            Assert.Equal(64, BitConverter.ToUInt16(file, TABLE_INFO_SIZE));
            Assert.Equal(32, BitConverter.ToUInt16(file, TABLE_INFO_SIZE + 2));
            Assert.Equal(2.5f, BitConverter.ToSingle(file, TABLE_INFO_SIZE + 4));
            Assert.Equal(4.0f, BitConverter.ToSingle(file, TABLE_INFO_SIZE + 8));
            Assert.Equal((byte)DataFormat.CAL_FLOAT, file[TABLE_INFO_SIZE + 12]);
            // The byte after the format is expected to be zero, so the 32-bit data length starts
            // at offset 14 of the block.
            Assert.Equal(0, file[TABLE_INFO_SIZE + 13]);
            Assert.Equal(8u, BitConverter.ToUInt32(file, TABLE_INFO_SIZE + 14));
            Assert.Equal(data[0..8], file[FILE_HEADER_SIZE..]);
        }

        [Fact]
        public void CalibrationTableInfosCompareFieldByField()
        {
            CalibrationTableInfo lhs = new CalibrationTableInfo();
            CalibrationTableInfo rhs = new CalibrationTableInfo();
            // Two freshly made instances are equal, so the operators compare contents, not
            // references.
            Assert.True(lhs == rhs);
            Assert.False(lhs != rhs);

            rhs.tableInfo.stCreateTime.nSeconds = 1;
            Assert.False(lhs == rhs);
            Assert.True(lhs != rhs);

            // Seconds is set back to 0 before nDataLength changes, so the last pair of checks
            // tests the data info on its own.
            rhs.tableInfo.stCreateTime.nSeconds = 0;
            rhs.dataInfo.nDataLength = 4;
            Assert.False(lhs == rhs);
            Assert.True(lhs != rhs);
        }
    }
}

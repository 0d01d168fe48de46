/*
 * Reads and writes a binary calibration-table file and defines the header types stored in it. A
 * file holds a 16-byte table block, a 96-byte data block, a 16-byte check block and then
 * nDataLength bytes of values. WriteToCalFile and ReadFromCalFile walk these blocks in the same
 * order and at the same offsets, so a change to one must be mirrored in the other.
 * CalibrationTableInfo holds one TableInfomation and one DataInfomation, compares by value and is
 * filled in place by the reader. The enums give the byte codes written to the header, except that
 * CollimatorType.INTRIN and NuclideType.None go to disk as 255 instead of their enum values.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace NovelQANonUniformityTableActivityNS
{
    /// <summary>
    /// Groups the header types, enums and block sizes of the file format; it holds no state of its
    /// own.
    /// </summary>
    public class CalibrationTableHeader
    {
        /// <summary>
        /// 校正表文档类
        /// </summary>
        public class CalibrationTableInfo
        {
            /// <summary>
            /// The fields of this object fill bytes 0 to 10 of the 16-byte table block on disk; the
            /// writer leaves bytes 11 to 15 zero.
            /// </summary>
            public TableInfomation tableInfo = new TableInfomation(); //16Byte
            /// <summary>
            /// Only the first 18 bytes of the 96-byte data block are used: two UInt16, two floats,
            /// two single bytes and a UInt32 (2+2+4+4+1+1+4 = 18).
            /// </summary>
            public DataInfomation dataInfo = new DataInfomation(); //96Byte

            /// <summary>
            /// Compares field by field, so two different instances with equal fields count as
            /// equal; the create time is compared to the second. Null equals only null.
            /// </summary>
            public static bool operator== (CalibrationTableInfo lhs, CalibrationTableInfo rhs)
            {
                // The null test uses ReferenceEquals rather than == so that it does not call this
                // operator again.
                if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
                {
                    return ReferenceEquals(lhs, rhs);
                }
                // Floats are compared with ==, so pixel sizes must match exactly, and a NaN pixel
                // size makes two otherwise equal headers unequal.
                return 
                    lhs.tableInfo.eCalTable == rhs.tableInfo.eCalTable  &&
                    lhs.tableInfo.eEnergyband == rhs.tableInfo.eEnergyband &&
                    lhs.tableInfo.eCollimator == rhs.tableInfo.eCollimator &&
                    lhs.tableInfo.eNuclide == rhs.tableInfo.eNuclide &&
                    lhs.tableInfo.eDetector == rhs.tableInfo.eDetector &&
                    lhs.tableInfo.stCreateTime.nYear == rhs.tableInfo.stCreateTime.nYear &&
                    lhs.tableInfo.stCreateTime.nMonth == rhs.tableInfo.stCreateTime.nMonth &&
                    lhs.tableInfo.stCreateTime.nDay == rhs.tableInfo.stCreateTime.nDay &&
                    lhs.tableInfo.stCreateTime.nHour == rhs.tableInfo.stCreateTime.nHour &&
                    lhs.tableInfo.stCreateTime.nMinutes == rhs.tableInfo.stCreateTime.nMinutes &&
                    lhs.tableInfo.stCreateTime.nSeconds == rhs.tableInfo.stCreateTime.nSeconds &&

                    lhs.dataInfo.nMatrix_X == rhs.dataInfo.nMatrix_X &&
                    lhs.dataInfo.nMatrix_Y == rhs.dataInfo.nMatrix_Y &&
                    lhs.dataInfo.fPixelSize_X == rhs.dataInfo.fPixelSize_X &&
                    lhs.dataInfo.fPixelSize_Y == rhs.dataInfo.fPixelSize_Y &&
                    lhs.dataInfo.eFormat == rhs.dataInfo.eFormat &&
                    lhs.dataInfo.bBigEndian == rhs.dataInfo.bBigEndian &&
                    lhs.dataInfo.nDataLength == rhs.dataInfo.nDataLength;
            }

            /// <summary>
            /// Returns the negation of operator== by repeating its field list. A field added to one
            /// list must be added to the other, or == and != stop being opposites.
            /// </summary>
            public static bool operator!= (CalibrationTableInfo lhs, CalibrationTableInfo rhs)
            {
                bool bRet = false;
                if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
                {
                    return !ReferenceEquals(lhs, rhs);
                }
                if(
                    !(lhs.tableInfo.eCalTable == rhs.tableInfo.eCalTable  &&
                    lhs.tableInfo.eEnergyband == rhs.tableInfo.eEnergyband &&
                    lhs.tableInfo.eCollimator == rhs.tableInfo.eCollimator &&
                    lhs.tableInfo.eNuclide == rhs.tableInfo.eNuclide &&
                    lhs.tableInfo.eDetector == rhs.tableInfo.eDetector &&
                    lhs.tableInfo.stCreateTime.nYear == rhs.tableInfo.stCreateTime.nYear &&
                    lhs.tableInfo.stCreateTime.nMonth == rhs.tableInfo.stCreateTime.nMonth &&
                    lhs.tableInfo.stCreateTime.nDay == rhs.tableInfo.stCreateTime.nDay &&
                    lhs.tableInfo.stCreateTime.nHour == rhs.tableInfo.stCreateTime.nHour &&
                    lhs.tableInfo.stCreateTime.nMinutes == rhs.tableInfo.stCreateTime.nMinutes &&
                    lhs.tableInfo.stCreateTime.nSeconds == rhs.tableInfo.stCreateTime.nSeconds &&

                    lhs.dataInfo.nMatrix_X == rhs.dataInfo.nMatrix_X &&
                    lhs.dataInfo.nMatrix_Y == rhs.dataInfo.nMatrix_Y &&
                    lhs.dataInfo.fPixelSize_X == rhs.dataInfo.fPixelSize_X &&
                    lhs.dataInfo.fPixelSize_Y == rhs.dataInfo.fPixelSize_Y &&
                    lhs.dataInfo.eFormat == rhs.dataInfo.eFormat &&
                    lhs.dataInfo.bBigEndian == rhs.dataInfo.bBigEndian &&
                    lhs.dataInfo.nDataLength == rhs.dataInfo.nDataLength)
                    )
                {
                    bRet = true;
                }
                return bRet;
            }

            /// <summary>
            /// Anything that is not a CalibrationTableInfo, including null, gives false; otherwise
            /// the value comparison of operator== decides.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is CalibrationTableInfo)
                {
                    return this == (obj as CalibrationTableInfo);
                }
                return false;
            }

            /// <summary>
            /// XOR mixes the table type into the high byte, the detector into the next byte and the
            /// data length into the low bits. For example, UMAP (3), Detector2 (1) and length 1024
            /// give 0x03000000 ^ 0x00010000 ^ 0x400 = 0x03010400.
            /// </summary>
            public override int GetHashCode()
            {
                // Only fields that operator== compares are hashed, so equal headers hash alike.
                return ((int)tableInfo.eCalTable << 24) ^ ((int)tableInfo.eDetector << 16) ^ (int)dataInfo.nDataLength;
            }

            /// <summary>
            /// 读取结构体
            /// </summary>
            public static bool ReadFromCalFile(string strfile, ref CalibrationTableInfo info, ref float[] fData)
            {
                // Fills the caller's info in place and replaces fData with a new array, so info
                // must not be null. A short read of any block returns false without a message, and
                // any exception shows a message box and returns false. In both cases info may be
                // left partly filled.
                try
                {
                    // The using block disposes the stream on every return path, including the
                    // early false returns.
                    using (System.IO.FileStream fileStream = System.IO.File.OpenRead(strfile))
                    {
                        Int32 nType = 0;
                        Int32 nCount = 0;

                        //表信息
                        byte[] buffTable = new byte[TABLE_INFO_SIZE];
                        // Each block must arrive whole in one Read; a file shorter than 16 bytes
                        // fails here.
                        nCount = fileStream.Read(buffTable, 0, TABLE_INFO_SIZE);
                        if (nCount != TABLE_INFO_SIZE) return false;
                        //校正表类型
                        nType = buffTable[0] & 255;
                        // Byte values are cast to the enums without a range check, so an unknown
                        // code becomes an unnamed enum value rather than an error.
                        info.tableInfo.eCalTable = (CalTableType)nType;
                        //能窗类型
                        nType = buffTable[1] & 255;
                        info.tableInfo.eEnergyband = (EnergybandType)nType;
                        //准直器类型
                        nType = buffTable[2] & 255;
                        // 255 is the on-disk code that WriteToCalFile uses for INTRIN; a stored 4
                        // also casts to INTRIN.
                        if (nType == 255)
                            info.tableInfo.eCollimator = CollimatorType.INTRIN;
                        else
                            info.tableInfo.eCollimator = (CollimatorType)nType;
                        //核素类型
                        nType = buffTable[3] & 255;
                        // 255 is the on-disk code that WriteToCalFile uses for NuclideType.None.
                        if (nType == 255)
                            info.tableInfo.eNuclide = NuclideType.None;
                        else
                            info.tableInfo.eNuclide = (NuclideType)nType;
                        //探头类型
                        nType = buffTable[4] & 255;
                        info.tableInfo.eDetector = (DetectorType)nType;
                        //创建时间
                        nType = buffTable[5] & 255;
                        // The year is stored as a one-byte offset from 2000, so a stored 23 reads
                        // back as 2023 and the readable range is 2000 to 2255.
                        info.tableInfo.stCreateTime.nYear = System.Convert.ToUInt32(2000 + nType);
                        nType = buffTable[6] & 255;
                        // Month, day and time bytes are taken raw with no range check, so a byte
                        // of 13 gives month 13.
                        info.tableInfo.stCreateTime.nMonth = System.Convert.ToUInt32(nType);
                        nType = buffTable[7] & 255;
                        info.tableInfo.stCreateTime.nDay = System.Convert.ToUInt32(nType);
                        nType = buffTable[8] & 255;
                        info.tableInfo.stCreateTime.nHour = System.Convert.ToUInt32(nType);
                        nType = buffTable[9] & 255;
                        info.tableInfo.stCreateTime.nMinutes = System.Convert.ToUInt32(nType);
                        nType = buffTable[10] & 255;
                        info.tableInfo.stCreateTime.nSeconds = System.Convert.ToUInt32(nType);

                        //系数表信息
                        byte[] buffData = new byte[DATA_INFO_SIZE];
                        // The data block starts right after the table block, at file offset 16.
                        nCount = fileStream.Read(buffData, 0, DATA_INFO_SIZE);
                        if (nCount != DATA_INFO_SIZE)
                        {
                            return false;
                        }
                        // One-element arrays let Buffer.BlockCopy move raw bytes into typed
                        // values, and the bytes are taken in the host's byte order.
                        UInt16[] uint16Val = new UInt16[1];
                        float[] floatVal = new float[1];
                        // nIndex is the offset inside the data block and must advance in the same
                        // steps as nOffset in WriteToCalFile: 0, 2, 4, 8, 12, 13, 14.
                        int nIndex = 0;
                        //X轴数据点数
                        System.Buffer.BlockCopy(buffData, nIndex, uint16Val, 0, 2);
                        nIndex += 2;
                        info.dataInfo.nMatrix_X = uint16Val[0];
                        //Y轴数据点数
                        System.Buffer.BlockCopy(buffData, nIndex, uint16Val, 0, 2);
                        nIndex += 2;
                        info.dataInfo.nMatrix_Y = uint16Val[0];
                        //X轴方向一个Pixel对应的长度
                        System.Buffer.BlockCopy(buffData, nIndex, floatVal, 0, 4);
                        nIndex += 4;
                        info.dataInfo.fPixelSize_X = floatVal[0];
                        //Y轴方向一个Pixel对应的长度
                        System.Buffer.BlockCopy(buffData, nIndex, floatVal, 0, 4);
                        nIndex += 4;
                        info.dataInfo.fPixelSize_Y = floatVal[0];
                        //数据格式
                        nType = buffData[nIndex] & 255;
                        info.dataInfo.eFormat = (DataFormat)nType;
                        nIndex++;
                        //大端小端类型
                        nType = buffData[nIndex] & 255;
                        // Any non-zero byte reads as true.
                        info.dataInfo.bBigEndian = System.Convert.ToBoolean(nType);
                        nIndex++;
                        //数据长度
                        uint[] uint32Val = new uint[1];
                        System.Buffer.BlockCopy(buffData, nIndex, uint32Val, 0, 4);
                        nIndex += 4;
                        // nDataLength is the byte count of the value payload that follows the
                        // check block.
                        info.dataInfo.nDataLength = uint32Val[0];

                        //数据作为char类型的校验
                        nCount = fileStream.Read(buffData, 0, CHECK_INFO_SIZE);
                        if (nCount != CHECK_INFO_SIZE)
                        {
                            return false;
                        }

                        //具体数值信息
                        byte[] buffArray = new byte[info.dataInfo.nDataLength];
                        fData = new float[info.dataInfo.nDataLength/4];
                        // The whole payload must arrive in one Read call; receiving fewer than
                        // nDataLength bytes fails the load.
                        nCount = fileStream.Read(buffArray, 0, System.Convert.ToInt32(info.dataInfo.nDataLength));
                        if (nCount != info.dataInfo.nDataLength)
                        {
                            return false;
                        }
                        // Copies the bytes just read straight into the storage of fData.
                        System.Buffer.BlockCopy(buffArray, 0, fData, 0, nCount);

                        fileStream.Close();
                    }
                    return true;
                }
                catch (Exception err)
                {
                    MessageBox.Show(string.Format("非均匀性校正表文件读写异常，{0:S}", err.Message));
                    return false;
                }
            }

            /// <summary>
            /// 把表信息和具体数值写入校正表文件
            /// </summary>
            public static bool WriteToCalFile(string strfile, CalibrationTableInfo info, byte[] data)
            {
                // Writes the blocks in the order ReadFromCalFile expects and returns true once all
                // of them are written. FileMode.Create replaces any existing file. Convert.ToByte
                // throws OverflowException for any field above 255, such as a year past 2255.
                uint nType = 0;

                // Declared outside the try so that the later finally block can close it.
                System.IO.BinaryWriter writer = null;
                try
                {
                    // Only IOException is caught here; later conversion or write errors propagate
                    // to the caller once the writer is closed.
                    writer = new System.IO.BinaryWriter(new System.IO.FileStream(strfile, System.IO.FileMode.Create));
                }
                catch (System.IO.IOException e)
                {
                    // A failure to create the file is only written to the console; unlike the
                    // reader, no message box is shown.
                    System.Console.WriteLine(e.Message + "\n Cannot create file.");
                    return false;
                }

                // The writer is closed even when a conversion or a write throws; the exception
                // still reaches the caller.
                try
                {
                    //表信息
                    byte[] buffTable = new byte[CalibrationTableHeader.TABLE_INFO_SIZE];
                    // nOffset walks the table block one byte per field, from 0 to 10.
                    int nOffset = 0;
                    //校正表类型
                    nType = System.Convert.ToUInt32(info.tableInfo.eCalTable);
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    //能窗类型
                    nType = System.Convert.ToUInt32(info.tableInfo.eEnergyband);
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    //准直器类型
                    nType = System.Convert.ToUInt32(info.tableInfo.eCollimator);
                    // INTRIN is written as 255 instead of 4, and ReadFromCalFile maps 255 back to
                    // INTRIN.
                    if (nType == System.Convert.ToUInt32(CollimatorType.INTRIN))
                    {
                        buffTable[nOffset] = 255;
                        nOffset++;
                    }
                    else
                    {
                        buffTable[nOffset] = System.Convert.ToByte(nType);
                        nOffset++;
                    }
                    //核素类型
                    nType = System.Convert.ToUInt32(info.tableInfo.eNuclide);
                    // NuclideType.None is written as 255 instead of 4, and ReadFromCalFile maps
                    // 255 back to None.
                    if (nType == System.Convert.ToUInt32(NuclideType.None))
                    {
                        buffTable[nOffset] = 255;
                        nOffset++;
                    }
                    else
                    {
                        buffTable[nOffset] = System.Convert.ToByte(nType);
                        nOffset++;
                    }
                    //探头类型
                    nType = System.Convert.ToUInt32(info.tableInfo.eDetector);
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    //创建时间
                    nType = info.tableInfo.stCreateTime.nYear > 2000 ? info.tableInfo.stCreateTime.nYear - 2000 : 0;
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    nType = info.tableInfo.stCreateTime.nMonth;
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    nType = info.tableInfo.stCreateTime.nDay;
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    nType = info.tableInfo.stCreateTime.nHour;
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    nType = info.tableInfo.stCreateTime.nMinutes;
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    nType = info.tableInfo.stCreateTime.nSeconds;
                    buffTable[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;

                    //预留空间
                    byte[] buffReserved = new byte[CalibrationTableHeader.CHECK_INFO_SIZE];

                    //系数表信息
                    byte[] buffData = new byte[CalibrationTableHeader.DATA_INFO_SIZE];
                    // The data block is a separate 96-byte buffer, so its offset starts again at
                    // 0.
                    nOffset = 0;
                    // One-element arrays let Buffer.BlockCopy copy the bytes of each value, in
                    // host order, into the block.
                    float[] floatVal = new float[1];
                    UInt16[] uint16Val = new UInt16[1];
                    //X轴数据点数
                    uint16Val[0] = info.dataInfo.nMatrix_X;
                    System.Buffer.BlockCopy(uint16Val, 0, buffData, nOffset, 2);
                    nOffset += 2;
                    //Y轴数据点数
                    uint16Val[0] = info.dataInfo.nMatrix_Y;
                    System.Buffer.BlockCopy(uint16Val, 0, buffData, nOffset, 2);
                    nOffset += 2;
                    //X轴方向一个Pixel对应的长度
                    floatVal[0] = info.dataInfo.fPixelSize_X;
                    System.Buffer.BlockCopy(floatVal, 0, buffData, nOffset, 4);
                    nOffset += 4;
                    //Y轴方向一个Pixel对应的长度
                    floatVal[0] = info.dataInfo.fPixelSize_Y;
                    System.Buffer.BlockCopy(floatVal, 0, buffData, nOffset, 4);
                    nOffset += 4;
                    //数据格式
                    nType = System.Convert.ToUInt32(info.dataInfo.eFormat);
                    buffData[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    //大端小端类型
                    nType = System.Convert.ToUInt32(info.dataInfo.bBigEndian);
                    // Convert turns true into 1 and false into 0.
                    buffData[nOffset] = System.Convert.ToByte(nType);
                    nOffset++;
                    //数据长度
                    uint[] uint32Val = new uint[1];
                    uint32Val[0] = info.dataInfo.nDataLength;
                    // Bytes 18 to 95 of the data block stay zero.
                    System.Buffer.BlockCopy(uint32Val, 0, buffData, nOffset, 4);

                    // Order is table, data, reserved, then payload, so 16 + 96 + 16 = 128 header
                    // bytes come before the values.
                    writer.Write(buffTable);
                    writer.Write(buffData);
                    // The reserved block is all zeros and sits where the reader skips the check
                    // block.
                    writer.Write(buffReserved);
                    // Only nDataLength bytes of data are written; if data is shorter than that,
                    // Write throws ArgumentException.
                    writer.Write(data, 0, System.Convert.ToInt32(info.dataInfo.nDataLength));
                    return true;
                }
                finally
                {
                    // Runs on success and on exceptions, flushing and closing the file.
                    writer.Close();
                }
            }

            /// <summary>
            /// 获取结构体的字节数据，以后可以直接调用
            /// </summary>
            /// <param name="structObj"></param>
            /// <returns></returns>
            public static byte[] StructToBytes(object structObj)
            {
                // Copies the unmanaged layout of a marshalable object into a byte array through a
                // temporary HGlobal buffer of Marshal.SizeOf bytes, and frees that buffer before
                // returning. The object must have a layout that Marshal can size.
                int size = Marshal.SizeOf(structObj);
                byte[] bytes = new byte[size];
                IntPtr structPtr = Marshal.AllocHGlobal(size);

                // false is passed because the fresh buffer holds no earlier structure that would
                // need freeing.
                Marshal.StructureToPtr(structObj, structPtr, false);
                Marshal.Copy(structPtr, bytes, 0, size);
                Marshal.FreeHGlobal(structPtr);
                return bytes;
            }
        };


        ///
        /// <summary>
        /// 表信息结构体定义
        /// </summary>
        public class TableInfomation
        {
            /// <summary>
            /// Every default is the zero code of its enum, so a fresh header writes zeros to bytes
            /// 0 to 4 of the table block.
            /// </summary>
            public CalTableType eCalTable = CalTableType.EMAP;
            public EnergybandType eEnergyband = EnergybandType.ENERGYBAND_Low;
            public CollimatorType eCollimator = CollimatorType.LEHR;
            public NuclideType eNuclide = NuclideType.Tc99m;
            public DetectorType eDetector = DetectorType.Detector1;
            public CalCreateTime stCreateTime = new CalCreateTime();
        };

        /// <summary>
        /// 数值信息定义
        /// </summary>
        public class DataInfomation
        {
            /// <summary>
            /// With nDataLength 0 the writer writes no values, and the reader returns an empty
            /// array.
            /// </summary>
            public UInt16 nMatrix_X = 1;
            public UInt16 nMatrix_Y = 1;
            public float fPixelSize_X = 0.1F;
            public float fPixelSize_Y = 0.1F;
            public DataFormat eFormat = DataFormat.CAL_FLOAT;
            public bool bBigEndian = false;
            public uint nDataLength = 0;
        };

        /// <summary>
        /// Stored as byte 0 of the table block.
        /// </summary>
        public enum CalTableType
        {
            EMAP = 0,  //接收器效率
            LMAP_X = 1, //X线性校正
            LMAP_Y = 2, //Y线性校正
            UMAP = 3 //均匀性校正
        }

        /// <summary>
        /// Stored as byte 1 of the table block.
        /// </summary>
        public enum EnergybandType
        {
            ENERGYBAND_Low = 0,      //低窗
            ENERGYBAND_Middle = 1,   //中窗
            ENERGYBAND_High = 2      //高窗
        }

        /// <summary>
        /// Stored as byte 2 of the table block, with INTRIN written as 255.
        /// </summary>
        public enum CollimatorType
        {
            LEHR = 0,   //LEHR准直器
            LEGP = 1,   //LEGP准直器
            HEGP = 2,   //HEGP准直器
            MPH = 3,    //MPH准直器
            INTRIN = 4  //固有
        }

        /// <summary>
        /// Stored as byte 3 of the table block, with None written as 255.
        /// </summary>
        public enum NuclideType
        {
            Tc99m = 0, //Tc99m
            Co57 = 1,  //Co57
            I131 = 2,  //I131
            F18 = 3,   //F18
            None = 4
        }

        /// <summary>
        /// Stored as byte 4 of the table block.
        /// </summary>
        public enum DetectorType
        {
            Detector1 = 0, //探头A
            Detector2 = 1  //探头B
        }

        /// <summary>
        /// Stored as byte 12 of the data block.
        /// </summary>
        public enum DataFormat
        {
            CAL_FLOAT = 0, //4字节float
            CAL_DOUBLE = 1, //8字节double
            CAL_INT = 2 , //4字节int
            CAL_UINT = 3, //4字节uint
            CAL_SHORT = 4, //2字节short
            CAL_USHORT = 5, //2字节ushort
            CAL_CHAR = 6, //1字节char
            CAL_UCHAR = 7 //1字节uchar
        }

        /// <summary>
        /// Each field is written as one byte, and the year is written as an offset from 2000.
        /// </summary>
        public class CalCreateTime
        {
            //year < 2000 为无效值，此时nYear + 2000
            public uint nYear = 2000;		// 年	
            public uint nMonth = 1;		// 月
            public uint nDay = 1;			// 日
            public uint nHour = 0;		// 时
            public uint nMinutes = 0;		// 分
            public uint nSeconds = 0;		// 秒
        };


        //表信息占16Byte
        public const int FILE_HEADER_SIZE = 128; //表内信息文件头128Byte
        /// <summary>
        /// These three sizes add up to FILE_HEADER_SIZE: 16 + 96 + 16 = 128 bytes before the
        /// values.
        /// </summary>
        public const int TABLE_INFO_SIZE = 16;
        //系数表信息占96Byte
        public const int DATA_INFO_SIZE = 96;
        //校验码占16Byte，当前起命名作用
        public const int CHECK_INFO_SIZE = 16;
    }

}

/*
 * Declares the editor's shared enums and two structs with sequential layout, so their fields keep
 * declaration order when marshaled to or from unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace mosaiceditor
{
    enum PtsMode
    {
        PTS_MODE2,
        PTS_MODE3,
    };
    [StructLayout(LayoutKind.Sequential)]
    public struct STCompressInfo
    {
        /// <summary>
        /// C# long is always 64-bit, so a matching native field must also be a 64-bit integer.
        /// </summary>
        public long total_size;
        public int hours;
        public int mins;
        public int secs;
        public double bitrate;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct STMosaicInfo
    {
        public int MosaicNum;
        public int MinY;
        public int MaxY;

        public int CycleX;
        public int CycleY;
        public int MinlinesSize;
        public int MaxlinesSize;
        /// <summary>
        /// IntPtr is pointer-sized, so this struct's size differs between 32-bit and 64-bit
        /// processes.
        /// </summary>
        public IntPtr MinlinesPtr;
        public IntPtr MaxlinesPtr;
    }

    public enum MosaicState
    {
        UNDEFINED,
        POSITIVE,
        NEGATIVE,
    };

    public enum EditType
    {
        NONE,
        PREVIEW_REMOVE,
        COMP_REMOVE,
    };
    public enum Dialog2State
    {
        GENERATE_THUMBNAILS,
        GENERATE_FINALOUTPUTVIDEO
    };
}

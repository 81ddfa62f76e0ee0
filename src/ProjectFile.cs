/*
 * Holds the project data in pairs of types: a [Serializable] _Serial type for storage and a
 * runtime type used by the editor. Each converts to the other through a copying constructor.
 * Bitmaps are copied into new Bitmap objects, Point arrays into new arrays, and lists element by
 * element, so the two forms share no mutable objects apart from strings. VideoFragment also gives
 * each new fragment an increasing ID and a timeline lane, and formats its display strings. Two
 * SerializationBinders map type names from older files to current ones and reject any type outside
 * a small allow-list while deserializing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

#region スレッドセーフクラス群
namespace mosaiceditor
{
    /// <summary>
    /// プロジェクトデータ構造2 (メイン画面読み込み時に必要になるデータ構造)
    /// </summary>
    [Serializable]
    public class ProjectThumbnails_Serial
    {
        /// <summary>
        /// Null after the default constructor; the converting constructor fills one entry per
        /// source thumbnail.
        /// </summary>
        public Thumbnail_Serial[] Thumbnails;

        public ProjectThumbnails_Serial()
        {
            Thumbnails = null;
        }

        /// <summary>
        /// ps.Thumbnails must be non-null. Each element is converted through Thumbnail_Serial,
        /// which copies its bitmap.
        /// </summary>
        public ProjectThumbnails_Serial(ProjectThumbnails ps)
        {
            Thumbnails = new Thumbnail_Serial[ps.Thumbnails.Length];
            for (int i = 0; i < ps.Thumbnails.Length; i++) {
                Thumbnails[i] = new Thumbnail_Serial (ps.Thumbnails [i]);
            }
        }
    }

    /// <summary>
    /// Runtime counterpart of ProjectThumbnails_Serial; it is not marked [Serializable], so it is
    /// always converted before storage.
    /// </summary>
    public class ProjectThumbnails
    {
        public Thumbnail[] Thumbnails;
        public ProjectThumbnails()
        {
            Thumbnails = null;
        }
        /// <summary>
        /// Reverse conversion: ps.Thumbnails must be non-null, and each image is copied into a new
        /// Bitmap.
        /// </summary>
        public ProjectThumbnails(ProjectThumbnails_Serial ps)
        {
            Thumbnails = new Thumbnail[ps.Thumbnails.Length];
            for (int i = 0; i < ps.Thumbnails.Length; i++) {
                Thumbnails[i] = new Thumbnail (ps.Thumbnails [i]);
            }
        }
    }

    /// <summary>
    /// サムネイルデータ構造
    /// </summary>
    [Serializable]
    public class Thumbnail_Serial
    {
        public Int64 Pts { get;set; }
      // サムネイル画像
        public Bitmap Image{ get;set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Thumbnail_Serial(Thumbnail t)
        {
            // The source keeps its own bitmap; disposing either side does not affect the other.
            Pts = t.Pts;
            if (t.Image == null) {
                Image = null;
            } else {
                Image = new Bitmap (t.Image);
            }
        }
    }

    public class Thumbnail
    {
        public Int64 Pts { get;set; }
        // サムネイル画像
        public Bitmap Image{ get;set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Thumbnail()
        {
            // Pts -1 with a null Image marks a thumbnail that has not been filled in.
            Pts = -1L;
            Image = null;
        }

        /// <summary>
        /// Stores the given bitmap reference directly, so the caller and this thumbnail share the
        /// same object.
        /// </summary>
        public Thumbnail(long pts, Bitmap thumbnail)
        {
            Pts = pts;
            Image = thumbnail;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Thumbnail(Thumbnail_Serial t)
        {
            Pts = t.Pts;
            if (t.Image == null) {
                Image = null;
            } else {
                // new Bitmap(Image) draws the source into a fresh bitmap, so the loaded image is
                // independent of the deserialized one.
                Image = new Bitmap (t.Image);
            }
        }
    }

    /// <summary>
    /// プロジェクトデータ構造(バージョン0.1)
    /// </summary>
    [Serializable]
    public class ProjectSettingsVer01_Serial
    {
        // 動画の情報(参照用）
        public STVideoInfo_Serial VideoInfo;
        // モザイク領域の配列
        public Mosaic_Serial[] Mosaics;
        // 動画の切り貼りデータ
        public List<VideoFragment_Serial> Fragments;
        // 元動画（ビデオ編集が行われても変えない）
        public string OriginalVideo;
        // プロジェクトフォルダの絶対パス
        public string ProjectFolder;
        // プロジェクトファイルの絶対パス
        public string ProjectFile;
        // サムネイルファイルの絶対パス
        public string ThumbnailFile;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectSettingsVer01_Serial()
        {
            // Fragments starts as an empty list and Mosaics as null, so a default instance has no
            // mosaic array yet.
            VideoInfo = new STVideoInfo_Serial ();
            Mosaics = null;
            Fragments = new List<VideoFragment_Serial> ();
            OriginalVideo = null;
            ProjectFolder = null;
            ProjectFile = null;
            ThumbnailFile = null;
        }

        /// <summary>
        /// ps.Mosaics must be non-null. Mosaics and fragments are converted one by one into _Serial
        /// objects; the strings are shared, since strings are immutable.
        /// </summary>
        public ProjectSettingsVer01_Serial(ProjectSettings ps)
        {
            VideoInfo = new STVideoInfo_Serial (ps.VideoInfo);
            Mosaics = new Mosaic_Serial[ps.Mosaics.Length];
            for (int i = 0; i < ps.Mosaics.Length; i++) {
                Mosaics [i] = new Mosaic_Serial (ps.Mosaics [i]);
            }
            Fragments = new List<VideoFragment_Serial> ();
            for (int i = 0; i < ps.Fragments.Count; i++) {
                Fragments.Add (new VideoFragment_Serial (ps.Fragments [i]));
            }
            OriginalVideo = ps.OriginalVideo;
            ProjectFolder = ps.ProjectFolder;
            ProjectFile = ps.ProjectFile;
            ThumbnailFile = ps.ThumbnailFile;
        }
    }

    public class ProjectSettings
    {
        public STVideoInfo VideoInfo;
        public Mosaic[] Mosaics;
        public List<VideoFragment> Fragments;
        /// <summary>
        /// Runtime-only value: it has no field in the serial form, and both constructors set it to
        /// -1.
        /// </summary>
        public int Fragments_nb_prev;
        public string OriginalVideo;
        public string ProjectFolder;
        public string ProjectFile;
        public string ThumbnailFile;

        public ProjectSettings()
        {
            VideoInfo = new STVideoInfo ();
            Mosaics = null;
            Fragments = new List<VideoFragment> ();
            Fragments_nb_prev = -1;
            OriginalVideo = null;
            ProjectFolder = null;
            ProjectFile = null;
            ThumbnailFile = null;
        }

        /// <summary>
        /// ps.Mosaics must be non-null. Each mosaic and fragment is rebuilt as a runtime object, so
        /// later edits do not reach the loaded data.
        /// </summary>
        public ProjectSettings(ProjectSettingsVer01_Serial ps)
        {
            VideoInfo = new STVideoInfo (ps.VideoInfo);
            Mosaics = new Mosaic[ps.Mosaics.Length];
            for (int i = 0; i < ps.Mosaics.Length; i++) {
                Mosaics [i] = new Mosaic (ps.Mosaics [i]);
            }
            Fragments = new List<VideoFragment> ();
            for (int i = 0; i < ps.Fragments.Count; i++) {
                Fragments.Add (new VideoFragment (ps.Fragments [i]));
            }
            Fragments_nb_prev = -1;
            OriginalVideo = ps.OriginalVideo;
            ProjectFolder = ps.ProjectFolder;
            ProjectFile = ps.ProjectFile;
            ThumbnailFile = ps.ThumbnailFile;
        }
    }

    /// <summary>
    /// 動画のフラグメント
    /// </summary>
    [Serializable]
    public class VideoFragment_Serial
    {
        // StartTime (msec)
        public Int64 StartTime;
        // EndTime (msec)
        public Int64 EndTime;
        // StartPts (usec) (含む)
        public Int64 StartPts;
        // EndPts (usec) (含む)
        public Int64 EndPts;
        // flvファイル名
        public string FileName;
        // flvファイルを特定するID（一意になるように工夫されている）
        public Int64 ID;
        // 表示中のpts2
        public Int64 Pts2;
        // adobeプレイヤー描画時モザイク領域の左上位置
        public int minX;
        public int minY;
        // adobeプレイヤー描画時モザイク領域の右下位置(含む)
        public int maxX;
        public int maxY;
        // 編集の種類
        public EditType editType;
        // 編集パラメータ
        public int editParam;
        // タイムライン描画座標
        public int drawPos;
        // タイムライン表示用StartTime文字列
        public string StartTimeStr;
        // タイムライン表示用duration文字列
        public string DurationStr;
        // タイムライン表示用filesize文字列
        public string SizeStr;
        // タイムライン表示用type文字列
        public string TypeStr;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VideoFragment_Serial(VideoFragment vf)
        {
            // editParam and TypeStr are not copied and keep their defaults, 0 and null.
            StartTime = vf.StartTime;
            EndTime = vf.EndTime;
            StartPts = vf.StartPts;
            EndPts = vf.EndPts;
            // String.Copy makes a new string instance with the same text.
            FileName = String.Copy (vf.FileName);
            ID = vf.ID;
            Pts2 = vf.Pts2;
            minX = vf.minX;
            minY = vf.minY;
            maxX = vf.maxX;
            maxY = vf.maxY;
            editType = vf.editType;
            drawPos = vf.drawPos; 
            StartTimeStr = vf.StartTimeStr;
            DurationStr = vf.DurationStr;
            SizeStr = vf.SizeStr;
        }
    }

    public class VideoFragment
    {
        // StartTime (msec)
        public Int64 StartTime { get; private set; }
        // EndTime (msec)
        public Int64 EndTime { get; private set; }
        // StartPts (usec) (含む)
        public Int64 StartPts { get; private set; }
        // EndPts (usec)
        public Int64 EndPts { get; private set; }
        // flvファイル名
        public string FileName { get; private set; }
        // flvファイルを特定するID（一意になるように工夫されている）
        public Int64 ID { get; private set; }
        // 最後に作ったID
        private static Int64 lastID;
        // 表示中のpts2
        public Int64 Pts2 { get; private set; }
        // adobeプレイヤー描画時モザイク領域の左上位置
        public int minX { get; private set; }
        public int minY { get; private set; }
        // adobeプレイヤー描画時モザイク領域の右下位置
        public int maxX { get; private set; }
        public int maxY { get; private set; }
        // モザイクの種類
        public EditType editType;
        // ビューワーにロードされたか
        public bool opened;

        // タイムライン描画座標
        // 正なら決まっていて、-1なら描画未決定を意味する
        public int drawPos { get; set; }

        // -------下記、IM情報-------

        // タイムライン表示用StartTime文字列
        public string StartTimeStr { get; private set; }
        // タイムライン表示用duration文字列
        public string DurationStr { get; private set; }
        // タイムライン表示用filesize文字列
        public string SizeStr { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VideoFragment(Int64 startTime, Int64 endTime, Int64 startPts, Int64 endPts, string fileName, Int64 pts2, List<VideoFragment> vlist,
            int minX, int minY, int maxX, int maxY, EditType editType)
        {
            StartTime = startTime;
            EndTime = endTime;
            StartPts = startPts;
            EndPts = endPts;
            // Only the file name is stored, with the directory removed; the full path is still
            // used below to read the file size.
            var fileOnly = Path.GetFileName (fileName);
            FileName = String.Copy (fileOnly);
            // The ID is the creation time in ticks of 100 ns, or one past the last ID when the
            // clock has not moved on since it.
            ID = lastID = Math.Max(DateTime.Now.Ticks, lastID + 1);
            Pts2 = pts2;
            this.minX = minX; this.minY = minY; 
            this.maxX = maxX; this.maxY = maxY;
            this.editType = editType;
            drawPos = -1;   //この時点では描画位置はいまだ未定。

            // 描画位置を決める
            for (int lane = 0; lane < 3; lane++) {
                bool laneIsFree = true;

                // vlist holds the fragments already placed; this new fragment is not in it yet.
                for (int i = 0; i < vlist.Count; i++) {
                    if (vlist [i].drawPos != lane) continue;
                    long t1 = vlist [i].StartTime;
                    long t2 = vlist [i].EndTime;
                    // 下は交差判定、等号の有無要注意
                    if (t2 >= StartTime && t1 <= EndTime) {
                        laneIsFree = false;
                    }
                }
                if (laneIsFree) {
                    drawPos = lane;
                    break;
                }
            }

            // タイムラインに表示する文字列を取得
            var ts = new TimeSpan (0, 0, 0, 0, (int)(startPts / 1000));   //「timespan cannot have more than 2,147,483,647 miliseconds」のエラーを回避するため
            // The hh part shows only the hours within a day. For example, startPts 3723000000
            // becomes 3723000 ms, which prints as 01:02:03.
            StartTimeStr = ts.ToString(@"hh\:mm\:ss");

            ts = new TimeSpan (0, 0, 0, 0, (int)((endPts - startPts) / 1000));
            // Whole seconds, truncated. The format pads to two digits but does not cut longer
            // values: 7 s gives "07[sec]" and 125 s gives "125[sec]".
            DurationStr = ((int)ts.TotalSeconds).ToString("00") + "[sec]";
            // FileInfo.Length throws FileNotFoundException if the file does not exist, so the
            // fragment file must be on disk when this runs.
            var fi = new FileInfo(fileName);
            // Integer division by 1000000, right-aligned in five characters. For example, 12345678
            // bytes prints as "   12[MB]".
            SizeStr = String.Format("{0, 5}[MB]", (int)(fi.Length / 1000000L));
            opened = false;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VideoFragment(VideoFragment_Serial vf)
        {
            StartTime = vf.StartTime;
            EndTime = vf.EndTime;
            StartPts = vf.StartPts;
            EndPts = vf.EndPts;
            FileName = String.Copy (vf.FileName);
            ID = vf.ID;
            Pts2 = vf.Pts2;
            minX = vf.minX;
            minY = vf.minY;
            maxX = vf.maxX;
            maxY = vf.maxY;
            editType = vf.editType;
            drawPos = vf.drawPos;
            StartTimeStr = vf.StartTimeStr;
            DurationStr = vf.DurationStr;
            SizeStr = vf.SizeStr;
            // Fragments loaded from a file always start as not opened in the viewer.
            opened = false;
        }

        /// <summary>
        /// ビューワーにappendすべきか(onFragmentLeaveイベント絡み)
        /// </summary>
        public bool ShouldBeOpened(long pts)
        {
            // Inclusive window widened by 30000000 on each side. For example, StartPts 100000000
            // and EndPts 160000000 give true for pts from 70000000 to 190000000.
            if (pts >= StartPts-30000000L && pts <= EndPts + 30000000L) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// ビューワーからcloseすべきか(onFragmentLeaveイベント絡み)
        /// </summary>
        public bool ShouldBeClosed(long pts)
        {
            // The exact complement of ShouldBeOpened for the same pts, so exactly one of the two
            // is true.
            if (pts < StartPts - 30000000L || pts > EndPts + 30000000L) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// ビューワーにappendすべきか
        /// </summary>
        public bool ShouldBeOpened2(long pts)
        {
            // Ignores pts and returns true for every value.
            return true;
        }

        /// <summary>
        /// ビューワーからcloseすべきか
        /// </summary>
        public bool ShouldBeClosed2(long pts)
        {
            // Ignores pts and returns false for every value.
            return false;
        }

        /// <summary>
        /// 現在pts2がフラグメントの描画領域の範囲にあるか(OnPtsChanged絡み)
        /// </summary>
        public bool ShouldBeDrawn(long pts2, long pts2PlusAlpha)
        {
            // Closed-interval overlap of [pts2, pts2PlusAlpha] with [StartPts, EndPts]. For
            // example, a fragment spanning 100..200 is drawn for a query of 190..250 but not for
            // 201..250.
            if (pts2 <= EndPts && StartPts <= pts2PlusAlpha) {
                return true;
            } else {
                return false;
            }
        }
    }

    public class VideoFragmentComparer : IComparer<VideoFragment>
    {
        public int Compare(VideoFragment x, VideoFragment y)
        {
            // Orders by StartPts, then by EndPts. Returning only the sign of the Int64 difference
            // keeps the result inside an int.
            Int64 d = x.StartPts - y.StartPts;
            if (d < 0L) return -1;
            if (d > 0L) return 1;
            d = x.EndPts - y.EndPts;
            if (d < 0L) return -1;
            if (d > 0L) return 1;
            return 0;
        }
    }

    /// <summary>
    /// 動画のメタ情報データ構造 (serializable版)
    /// </summary>
    [Serializable]
    public struct STVideoInfo_Serial
    {
        /// <summary>
        /// Value type, so assignments and both converting constructors copy every field.
        /// </summary>
        public Int64 Duration;     // Durarion(msec)
        public int Width;
        public int Height;
        public int TimeBaseDen;    // TimeBase With Decimal (TimeBaseは1秒に対して何等分するかを示す)
        public int TimeBaseNum;    // TimeBase With Numeric
        public int ImageSize;      // 1コマの画像サイズ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STVideoInfo_Serial(STVideoInfo vi)
        {
            Duration = vi.Duration;
            Width = vi.Width;
            Height = vi.Height;
            TimeBaseDen = vi.TimeBaseDen;
            TimeBaseNum = vi.TimeBaseNum;
            ImageSize = vi.ImageSize;
        }
    }

    /// <summary>
    /// 動画のメタ情報データ構造 (非serializable版)
    /// </summary>
    public struct STVideoInfo
    {
        public Int64 Duration;     // Durarion(msec)
        public int Width;
        public int Height;
        public int TimeBaseDen;    // TimeBase With Decimal (TimeBaseは1秒に対して何等分するかを示す)
        public int TimeBaseNum;    // TimeBase With Numeric
        public int ImageSize;      // 1コマの画像サイズ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STVideoInfo(STVideoInfo_Serial vi)
        {
            Duration = vi.Duration;
            Width = vi.Width;
            Height = vi.Height;
            TimeBaseDen = vi.TimeBaseDen;
            TimeBaseNum = vi.TimeBaseNum;
            ImageSize = vi.ImageSize;
        }
    }

    /// <summary>
    /// モザイク領域のデータ構造 (serializable版)(インデックス相当)
    /// </summary>
    [Serializable]
    public class Mosaic_Serial
    {
        // モザイク領域の状態
        public MosaicState State;
        // モザイク領域のpts
        public Int64 Pts;
        // モザイクデータの通し番号（かならずResultファイル順になっている）
        // (通し番号毎にモザイク領域が定義されていない場合はこの番号は欠番となる)
        public int MosaicNum;
        // 256サイクルのどの位置にあるか(0-255)
        public int Cycle;
        // 頂点の座標(正多角形とは限らない)
        public Point[] Points;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Mosaic_Serial(Mosaic m)
        {
            State = m.State;
            Pts = m.Pts;
            MosaicNum = m.MosaicNum;
            Cycle = m.Cycle;
            // Points are copied only for POSITIVE mosaics; any other state stores null, even if
            // the source has points. Point is a struct, so each element is copied by value.
            if (m.State == MosaicState.POSITIVE) {
                Points = new Point[m.Points.Length];
                for (int i = 0; i < Points.Length; i++) {
                    Points [i] = m.Points [i];
                }
            } else {
                Points = null;
            }
        }
    }

    /// <summary>
    /// モザイク領域のデータ構造 (非serializable版)(インデックス相当)
    /// </summary>
    public class Mosaic
    {
        // モザイク領域の状態
        public MosaicState State;
        // モザイク領域のpts
        public Int64 Pts;
        // モザイクデータの通し番号（かならずResultファイル順になっている）
        // (通し番号毎にモザイク領域が定義されていない場合はこの番号は欠番となる)
        public int MosaicNum;
        // 256サイクルのどの位置にあるか(0-255)
        public int Cycle;
        // 頂点の座標(正多角形とは限らない)
        public Point[] Points;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Mosaic()
        {
            // UNDEFINED with -1 in the number fields marks a mosaic with no data yet.
            State = MosaicState.UNDEFINED;
            Pts = -1L;
            MosaicNum = -1;
            Cycle = -1;
            Points = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Mosaic(Mosaic_Serial m)
        {
            State = m.State;
            Pts = m.Pts;
            MosaicNum = m.MosaicNum;
            Cycle = m.Cycle;
            if (m.State == MosaicState.POSITIVE) {
                Points = new Point[m.Points.Length];
                for (int i = 0; i < Points.Length; i++) {
                    Points [i] = m.Points [i];
                }
            } else {
                Points = null;
            }
        }

        /// <summary>
        /// コンストラクタ（ディープコピー用）
        /// </summary>
        public Mosaic(Mosaic m)
        {
            State = m.State;
            Pts = m.Pts;
            MosaicNum = m.MosaicNum;
            Cycle = m.Cycle;
            // A new array for POSITIVE mosaics means that changing a vertex of the copy leaves the
            // original unchanged.
            if (m.State == MosaicState.POSITIVE) {
                Points = new Point[m.Points.Length];
                for (int i = 0; i < Points.Length; i++) {
                    Points [i] = m.Points [i];
                }
            } else {
                Points = null;
            }
        }
    }

#region プロジェクトファイルバージョン0.1->0.2治療
    /// <summary>
    /// Lets streams that name ProjectSettings2_Serial deserialize as ProjectThumbnails_Serial. The
    /// formatter calls BindToType once for each type name in the stream.
    /// </summary>
    sealed class ProjectSettings2Binder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type typeToDeserialize = null;

            // FullName includes version, culture and public key token, so the rename applies only
            // to data written by this exact assembly build.
            string currentAssembly = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            string strUnsafeClass = "mosaiceditor.ProjectSettings2_Serial";   // This can made from "gettype().fullname"

            // In this case we are always using the current assembly
            if (assemblyName == currentAssembly && typeName == strUnsafeClass) {
                typeName = "mosaiceditor.ProjectThumbnails_Serial";
            }

            // Get the type using the typeName and assemblyName
            typeToDeserialize = Type.GetType(String.Format("{0}, {1}",
                typeName, assemblyName));

            // プロジェクトデータを構成する型のみ受け付ける
            if (!isProjectDataType(typeToDeserialize)) {
                // Throwing here stops the whole deserialization, so one unexpected type fails the
                // entire file.
                throw new SerializationException(String.Format("Unexpected type in project file: {0}, {1}", typeName, assemblyName));
            }

            return typeToDeserialize;
        }

        /// <summary>
        /// Arrays are judged by their element type, and List&lt;T&gt; is the only generic type
        /// accepted, with each T checked in turn. Anything else must be defined in this assembly,
        /// or be a primitive, string, Bitmap or Point. For example,
        /// List&lt;VideoFragment_Serial&gt; passes and Dictionary&lt;string,int&gt; fails.
        /// </summary>
        private static bool isProjectDataType(Type t)
        {
            if (t == null) return false;
            if (t.IsArray) return isProjectDataType(t.GetElementType());
            if (t.IsGenericType) {
                if (t.GetGenericTypeDefinition() != typeof(List<>)) return false;
                foreach (Type arg in t.GetGenericArguments()) {
                    if (!isProjectDataType(arg)) return false;
                }
                return true;
            }
            return t.Assembly == System.Reflection.Assembly.GetExecutingAssembly()
                || t.IsPrimitive || t == typeof(string)
                || t == typeof(Bitmap) || t == typeof(Point);
        }
    }
#endregion

#region プロジェクトファイルバージョン0.1->0.2治療
    /// <summary>
    /// Old files name ProjectSettings_Serial, which is read as ProjectSettingsVer01_Serial. The
    /// same exact assembly match and type allow-list as in ProjectSettings2Binder apply here.
    /// </summary>
    sealed class ProjectSettingsBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type typeToDeserialize = null;

            string currentAssembly = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            string strUnsafeClass = "mosaiceditor.ProjectSettings_Serial";   // This can made from "gettype().fullname"

            // In this case we are always using the current assembly
            if (assemblyName == currentAssembly && typeName == strUnsafeClass) {
                typeName = "mosaiceditor.ProjectSettingsVer01_Serial";
            }

            // Get the type using the typeName and assemblyName
            typeToDeserialize = Type.GetType(String.Format("{0}, {1}",
                typeName, assemblyName));

            // プロジェクトデータを構成する型のみ受け付ける
            if (!isProjectDataType(typeToDeserialize)) {
                throw new SerializationException(String.Format("Unexpected type in project file: {0}, {1}", typeName, assemblyName));
            }

            return typeToDeserialize;
        }

        private static bool isProjectDataType(Type t)
        {
            // Same rules as the other binder's check. A null type, meaning the name did not
            // resolve, is rejected first.
            if (t == null) return false;
            if (t.IsArray) return isProjectDataType(t.GetElementType());
            if (t.IsGenericType) {
                if (t.GetGenericTypeDefinition() != typeof(List<>)) return false;
                foreach (Type arg in t.GetGenericArguments()) {
                    if (!isProjectDataType(arg)) return false;
                }
                return true;
            }
            return t.Assembly == System.Reflection.Assembly.GetExecutingAssembly()
                || t.IsPrimitive || t == typeof(string)
                || t == typeof(Bitmap) || t == typeof(Point);
        }
    }
#endregion
}
#endregion

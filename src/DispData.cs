/*
 * Holds the playback and drawing state for one opened video: its size, duration and frame time,
 * the two timeline strips and the current selection. Times are microseconds: Pts2 is a position on
 * the whole-video strip picbox2, and picbox3 shows a fixed window starting at Pts2, so Pts3 is an
 * offset inside that window and Pts2 + Pts3 is the current time. The scale set up in the
 * constructor drives every conversion between time, pixel, thumbnail index and mosaic frame index.
 * The selection keeps its left and right edges as sentinel values when unset, and drawing and
 * change tracking read those same fields.
 */
using System;

namespace mosaiceditor
{
    /// <summary>
    /// DispData
    /// 描画データ。Videoplayerのサムネールや現在の描画データを記録してある動画の情報、現在の描画データを保持する。
    /// 動画
    /// </summary>
    public class DispData
    {
        /// <summary>
        /// picbox3Span
        /// 28秒
        /// </summary>
        public const int picbox3Span = 28;

        /// <summary>
        /// Duration
        /// 動画の長さ
        /// </summary>
        public long Duration { get; private set; }

        /// <summary>
        /// Height
        /// 動画の高さ
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// ImageData1
        /// </summary>
        public byte[] ImageData1;

        /// <summary>
        /// ImageData2
        /// </summary>
        public byte[] ImageData2;

        /// <summary>
        /// ImageSize
        /// ImageSizeにはヘッダーのサイズがかならず含まれるので注意が必要、
        /// 実際のサイズでは無い
        /// </summary>
        public int ImageSize { get; private set; }

        /// <summary>
        /// Pts2
        /// </summary>
        public long Pts2 { get; set; }

        /// <summary>
        /// Pts3
        /// </summary>
        public long Pts3 { get; set; }

        /// <summary>
        /// utimePerPixel2
        /// ピクセルあたりの時間
        /// </summary>
        double utimePerPixel2;              //watch for overflow

        /// <summary>
        /// utimePerPixel3
        /// ピクセルあたりの時間
        /// </summary>
        double utimePerPixel3;              //watch for overflow

        /// <summary>
        /// Width
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// picbox2DWidth
        /// </summary>
        int picbox2DWidth;

        /// <summary>
        /// picbox3DWidth
        /// </summary>
        int picbox3DWidth;

        /// <summary>
        /// timeFormat
        /// 書式
        /// </summary>
        string timeFormat;

        /// <summary>
        /// strDuration
        /// </summary>
        string strDuration;

        /// <summary>
        /// FragmentsDrawList
        /// </summary>
        public System.Collections.Generic.List<VideoFragment> FragmentsDrawList;

        /// <summary>
        /// UsecPerFrame
        /// フレームあたり(マイクロ秒)
        /// </summary>
        public double UsecPerFrame { get; private set; }

        /// <summary>
        /// LengthOfMosaics
        /// モザイクの長さ
        /// </summary>
        public int LengthOfMosaics { get { return (int)(Duration / UsecPerFrame + 1); } }

        /// <summary>
        /// LengthOfThumbnails
        /// 上にあるクリップのスペース
        /// </summary>
        public int LengthOfThumbnails
        {
            // One thumbnail per 4 s plus 30 spare slots. Example: 60,000,000 µs gives 15 + 30 =
            // 45.
            get { return (int)(Duration / 4000000) + 30; }

        }

        /// <summary>
        /// indexesForThumbnail_
        /// 現在の再生時間周辺の7個のインデックス
        /// </summary>
        int[] indexesForThumbnail_;

        /// <summary>
        /// IndexesForThumbnail
        /// 現在の再生時間周辺のインデックスを返す
        /// </summary>
        public int[] IndexesForThumbnail
        {
            get
            {
                // Thumbnail index for the start of picbox2's position at 4 s per thumbnail.
                // Example: Pts2 = 9,500,000 gives p = 2 and indices 2 to 8.
                int p = (int)Math.Floor(Pts2 / 4000000.0);
                indexesForThumbnail_[0] = p;
                indexesForThumbnail_[1] = p + 1;
                indexesForThumbnail_[2] = p + 2;
                indexesForThumbnail_[3] = p + 3;
                indexesForThumbnail_[4] = p + 4;
                indexesForThumbnail_[5] = p + 5;
                indexesForThumbnail_[6] = p + 6;
                // The same array is refilled and returned on every read, so a caller holding the
                // result sees it change on the next read.
                return this.indexesForThumbnail_;
            }
        }

        /// <summary>
        /// IndexForMosaics
        /// モザイクのインデックスを返す
        /// </summary>
        public int IndexForMosaics
        {
            get
            {
                // Current time is Pts2 + Pts3. Example: 1,000,000 + 30,000 over 40,000 µs per
                // frame is 25.75, rounded to 26.
                int p = (int)Math.Round((Pts2 + Pts3) / UsecPerFrame);

                // Clamped to 0 .. LengthOfMosaics - 1 so the result is always a valid index into
                // per-frame mosaic data.
                if (p < 0)
                    p = 0;
                if (p >= LengthOfMosaics)
                    p = LengthOfMosaics - 1;

                return p;
            }
        }


        /// <summary>
        /// Pts2IndexForMosaics
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public int Pts2IndexForMosaics(long pts)
        {
            // Same rounding and clamping as IndexForMosaics, but for an absolute time instead of
            // the current one.
            int p = (int)Math.Round(pts / UsecPerFrame);

            if (p < 0)
                p = 0;
            if (p >= LengthOfMosaics)
                p = LengthOfMosaics - 1;

            return p;
        }

        /// <summary>
        /// XposFor2
        /// X位置
        /// </summary>
        public int XposFor2
        {
            // Pixel on picbox2 for Pts2, truncated toward zero.
            get { return (int)(Pts2 / utimePerPixel2); }
        }

        /// <summary>
        /// XposFor3
        /// X位置2
        /// </summary>
        public int XposFor3
        {
            get { return (int)(Pts3 / utimePerPixel3); }
        }

        /// <summary>
        /// Pts2XposFor2
        /// Pts2からのX位置
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public int Pts2XposFor2(long pts)
        { return (int)(pts / utimePerPixel2); }

        /// <summary>
        /// Pts2XposFor3
        /// Pts3からのX位置
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public int Pts2XposFor3(long pts)
        { return (int)((pts - Pts2) / utimePerPixel3); }

        /// <summary>
        /// Xpos2PtsFor2
        /// X位置をPtsに変換
        /// </summary>
        /// <param name="xpos2"></param>
        /// <returns></returns>
        public long Xpos2PtsFor2(int xpos2)
        { return (long)(xpos2 * utimePerPixel2); }

        /// <summary>
        /// Xpos2PtsFor3
        /// </summary>
        /// <param name="xpos3"></param>
        /// <returns></returns>
        public long Xpos2PtsFor3(int xpos3)
        { return (long)(xpos3 * utimePerPixel3) + Pts2; }


        /// <summary>
        /// strPts
        /// 再生ボタン下のテキスト
        /// 表示
        /// </summary>
        public string strPts
        {
            get
            {
                // Microseconds go to milliseconds for TimeSpan. Example: 83,450,000 µs gives
                // 83,450 ms, shown as 01:23.45 before the duration suffix.
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)((Pts2 + Pts3) / 1000));
                return ts.ToString(timeFormat) + strDuration;
            }
        }

        /// <summary>
        /// GetStrPts
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public string GetStrPts(long pts)
        {
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)(pts / 1000));
            return ts.ToString(timeFormat) + strDuration;
        }

        /// <summary>
        /// 選択状態
        /// </summary>
        enum SelectState
        {
            /// <summary>
            /// 選択された
            /// </summary>
            SELECTED,

            /// <summary>
            /// されていない
            /// </summary>
            NOT_SELECTED
        }

		/// <summary>
		/// PtsLeft
		/// PTS値(左)
		/// </summary>
        public long PtsLeft { get; set; }


		/// <summary>
		/// PtsRight
		/// PTS値(右)
		/// </summary>
        public long PtsRight { get; set; }


        /// <summary>
        /// 選択状態の最低値
        /// モザイクエディタの表示に使用する
        /// </summary>
        public long MinPts{get; set;}

        /// <summary>
        /// 初期化
        /// </summary>
        public DispData(STVideoInfo vi, int picbox2DWidth, int picbox3DWidth)
        {
            // Widths are kept so SelectinfoDraw can keep the right edge marker inside the strip.
            this.picbox2DWidth = picbox2DWidth;
            this.picbox3DWidth = picbox3DWidth;

            Duration = vi.Duration;
            Width = vi.Width;
            Height = vi.Height;
            ImageSize = vi.ImageSize;

            ImageData1 = new byte[ImageSize];
            ImageData2 = new byte[ImageSize];

            Pts2 = 0;
            Pts3 = 0;

            indexesForThumbnail_ = new int[7];

            // Scales the whole video onto picbox2's width. Example: 60,000,000 µs over 600 px is
            // 100,000 µs per pixel.
            this.utimePerPixel2 = vi.Duration / picbox2DWidth;
            // picbox3 always spans picbox3Span (28 s). Example: 560 px gives 50,000 µs per pixel.
            this.utimePerPixel3 = picbox3Span * 1000000.0 / picbox3DWidth;
            // Frame time from the time base. Example: 1001 / 30000 gives about 33,366.7 µs per
            // frame.
            this.UsecPerFrame = 1000000.0 * vi.TimeBaseNum / vi.TimeBaseDen;

            const long HOUR = 3600L * 1000 * 1000;//hour(us)
            // Videos under an hour drop the hours field; the same format is used for the duration
            // and for every position string.
            if (vi.Duration < HOUR)
            {
                this.timeFormat = @"mm\:ss\.ff";
            }
            else
            {
                this.timeFormat = @"hh\:mm\:ss\.ff";
            }
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)(vi.Duration / 1000));
            this.strDuration = " / " + ts.ToString(this.timeFormat);

            // MaxValue and MinValue mark an unset left and right edge; SelectinfoIsSelected, the
            // check methods and drawing all test for these values.
            PtsLeft = long.MaxValue;
            PtsRight = long.MinValue;
            selectStatePrev = SelectState.NOT_SELECTED;

            FragmentsDrawList = new System.Collections.Generic.List<VideoFragment>();
            // -1 means no minimum selection time has been set yet.
            MinPts = -1;
        }

        /// <summary>
        /// SelectinfoDiscard
        /// 選択状態の破棄
        /// </summary>
        public void SelectinfoDiscard()
        {
            // Only the edges are reset; selectStatePrev is left as it was, so the next
            // SelectinfoIsChanged call reports the change to unselected.
            PtsLeft = long.MaxValue;
            PtsRight = long.MinValue;
        }

        /// <summary>
        /// SelectinfoDraw
        /// 選択状態の描画
        /// </summary>
        public void SelectinfoDraw(System.Drawing.Graphics g, int picbox3DHeight, bool selectInfoDrawFor3)
        {
            // -1 stays only when that edge is unset, and then nothing is drawn for it.
            int px = -1;
            
            int px_next = -1;

            if (PtsLeft != long.MaxValue)
            {
                 if (selectInfoDrawFor3)
                {
                    px = Pts2XposFor3(PtsLeft);
                
                }
                else
                {
                    px = Pts2XposFor2(PtsLeft);
                }
                // The bar covers px - 1 to px + 1, so at pixel 0 it is moved to 1 to stay fully
                // visible.
                if (px < 1)
                { px = px + 1; }

                // Three-pixel bar down the full height, with a left-pointing triangle about 8 px
                // below the vertical centre.
                g.FillRectangle(System.Drawing.Brushes.DodgerBlue, px - 1, 0, 3, picbox3DHeight);
                System.Drawing.Point[] leftTriangle = {new System.Drawing.Point(px - 5, (picbox3DHeight / 2) - 1 +8),
					new System.Drawing.Point(px , (picbox3DHeight / 2) - 5 - 2+8),
					new System.Drawing.Point(px , (picbox3DHeight / 2) + 5 - 1+8)};
                g.FillPolygon(System.Drawing.Brushes.DodgerBlue, leftTriangle);
            }
            if (PtsRight != long.MinValue)
            {
                if (selectInfoDrawFor3)
                {
                    px_next = Pts2XposFor3(PtsRight);
                }
                else
                {
                    px_next = Pts2XposFor2(PtsRight);
                }
                // Moved 3 px left when near picbox3's right edge; this limit uses picbox3's width
                // even when drawing for picbox2.
                if (px_next > picbox3DWidth - 1 - 3)
                { px_next = px_next - 3; }

                g.FillRectangle(System.Drawing.Brushes.DodgerBlue, px_next - 1, 0, 3, picbox3DHeight);

                // Mirror of the left marker: the triangle's tip is 6 px to the right of the bar.
                System.Drawing.Point[] rightTriangle = {new System.Drawing.Point(px_next + 5 + 1, (picbox3DHeight / 2) - 1+8),
					new System.Drawing.Point(px_next , (picbox3DHeight / 2) - 5 - 2+8),
					new System.Drawing.Point(px_next , (picbox3DHeight / 2) + 5 - 1+8)};
                g.FillPolygon(System.Drawing.Brushes.DodgerBlue, rightTriangle);
            }
        }

        /// <summary>
        /// FragmentsDraw3
        /// </summary>
        /// <param name="g"></param>
        /// <param name="selectedID"></param>
        public void FragmentsDraw3(System.Drawing.Graphics g, long selectedID)
        {
            int drawAreaThumb_y = 0;
            for (int i = 0; i < FragmentsDrawList.Count; i++)
            {
                // Each fragment row is 6 px apart with 4 px bars, leaving a 2 px gap. Example:
                // drawPos 2 draws at y = 22.
                drawAreaThumb_y = FragmentsDrawList[i].drawPos * 6 +10;
                int XStart = Pts2XposFor3(FragmentsDrawList[i].StartPts);
                int XEnd = Pts2XposFor3(FragmentsDrawList[i].EndPts);

                // The fragment whose ID matches selectedID is drawn orange; all others are blue.
                if (selectedID == FragmentsDrawList[i].ID)
                {
                    g.FillRectangle(System.Drawing.Brushes.Orange, XStart, drawAreaThumb_y, XEnd - XStart, 4);
                 }
                else
                {
                    g.FillRectangle(System.Drawing.Brushes.DodgerBlue, XStart, drawAreaThumb_y, XEnd - XStart, 4);
                }
            }

        }

        /// <summary>
        /// SelectinfoCheckRight
        /// 右端が左端以下なら右端の選択を破棄する
        /// </summary>
        public void SelectinfoCheckRight()
        {
            // Keeps the right edge strictly after the left one; when the left edge is unset its
            // MaxValue makes any right edge fail this test, so it is cleared.
            if (PtsRight <= PtsLeft)
                PtsRight = long.MinValue;
        }

        /// <summary>
        /// SelectinfoCheckLeft
        /// </summary>
        public void SelectinfoCheckLeft()
        {
            // Counterpart of SelectinfoCheckRight: with the right edge unset, its MinValue clears
            // any left edge.
            if (PtsLeft >= PtsRight)
                PtsLeft = long.MaxValue;
        }

        /// <summary>
        /// State seen by the last SelectinfoIsChanged call; starts as NOT_SELECTED from the
        /// constructor.
        /// </summary>
        SelectState selectStatePrev;

        /// <summary>
        /// SelectinfoIsSelected
        /// 選択状態を返す
        /// </summary>
        /// <returns></returns>
        public bool SelectinfoIsSelected()
        {
            // Selected only when both edges are set; one edge alone does not count.
            if (PtsRight != long.MinValue && PtsLeft != long.MaxValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// SelectinfoIsChanged
        /// 選択状態が変化したかを返す
        /// </summary>
        /// <returns></returns>
        public bool SelectinfoIsChanged()
        {
            // Edge detector: each call records the current state, so it returns true once per
            // transition, and a second call with no change in between returns false.
            if (PtsRight != long.MinValue && PtsLeft != long.MaxValue)
            {//if now SELECTED
                if (selectStatePrev == SelectState.NOT_SELECTED)
                {//if prev NOT SELECTED
                    selectStatePrev = SelectState.SELECTED;
                    return true;
                }
                else
                {//if prev SELECTED
                    selectStatePrev = SelectState.SELECTED;
                    return false;
                }
            }
            else
            {//if now NOT SELECTED
                if (selectStatePrev == SelectState.SELECTED)
                {//if prev SELECTED
                    selectStatePrev = SelectState.NOT_SELECTED;
                    return true;
                }
                else
                {//if prev NOT SELECTED
                    selectStatePrev = SelectState.NOT_SELECTED;
                    return false;
                }
            }
        }
    }
}

/*
 * Every region edit follows one path: toLines turns a POSITIVE Mosaic's Points into a top row plus
 * parallel left and right arrays, the method changes those arrays, and setLines or keepLargestPart
 * writes Points back. A row whose left end is greater than its right end (written as 1 and 0)
 * counts as empty. keepLargestPart keeps only the longest run of non-empty rows, and it makes the
 * mosaic NEGATIVE with null Points when no row is left. Smooth builds its result in a fresh
 * Mosaic, and GetMask only reads the region.
 */
using System;
using System.Drawing;

namespace mosaiceditor
{
    /// <summary>
    /// モザイク領域の操作
    /// 領域は行ごとに左端・右端（含む）を持つ形で扱い、頂点列は
    /// 左端を上から下へ、右端を下から上へ並べたものとする。
    /// </summary>
    public class MosaicOperator
    {
        /// <summary>
        /// 行ごとの左端・右端から頂点列を作る
        /// </summary>
        public Point[] LinesToPoints(int minY, int[] minlines, int[] maxlines)
        {
            // Row i's left end goes to index i and its right end to the mirrored index 2n-1-i.
            // With three rows, the lefts fill 0..2, and the right ends of rows 2, 1 and 0 fill 3,
            // 4 and 5. maxlines must be at least as long as minlines.
            int n = minlines.Length;
            Point[] points = new Point[n * 2];
            for (int i = 0; i < n; i++) {
                points[i] = new Point(minlines[i], minY + i);
                points[n * 2 - 1 - i] = new Point(maxlines[i], minY + i);
            }
            return points;
        }

        /// <summary>
        /// 四角形をモザイク領域に加える（プラスモード）
        /// </summary>
        public void AddBox(Mosaic m, int minX, int minY, int maxX, int maxY, int width, int height)
        {
            // The box is clipped to the image first. A box lying wholly outside ends with min
            // above max and leaves the mosaic unchanged.
            minX = Math.Max(minX, 0); minY = Math.Max(minY, 0);
            maxX = Math.Min(maxX, width - 1); maxY = Math.Min(maxY, height - 1);
            if (minX > maxX || minY > maxY) return;
            int top; int[] l, r;
            if (!toLines(m, out top, out l, out r)) {
                top = minY; l = new int[0]; r = new int[0];
            }
            int newTop = Math.Min(top, minY);
            int newBottom = Math.Max(top + l.Length - 1, maxY);
            int[] nl = new int[newBottom - newTop + 1], nr = new int[nl.Length];
            for (int i = 0; i < nl.Length; i++) {
                int y = newTop + i;
                // Each row starts empty, so the Min and Max below take the box edges where there
                // was no span. Rows in neither the region nor the box stay empty for the gap pass.
                nl[i] = int.MaxValue; nr[i] = int.MinValue;
                if (y >= top && y < top + l.Length) { nl[i] = l[y - top]; nr[i] = r[y - top]; }
                if (y >= minY && y <= maxY) { nl[i] = Math.Min(nl[i], minX); nr[i] = Math.Max(nr[i], maxX); }
            }
            // 間の空いた行は上下の行を包む幅で埋める
            for (int i = 0; i < nl.Length; i++) {
                // Gaps occur only between the old region and a box that does not meet it. Row a is
                // already filled, and b stops on the box or the region. Example: region rows 10–12
                // and box rows 20–25 fill rows 13–19 with the union of rows 12 and 20.
                if (nl[i] <= nr[i]) continue;
                int a = i - 1, b = i;
                while (nl[b] > nr[b]) b++;
                nl[i] = Math.Min(nl[a], nl[b]); nr[i] = Math.Max(nr[a], nr[b]);
            }
            setLines(m, newTop, nl, nr);
        }

        /// <summary>
        /// 四角形をモザイク領域から切り取る（マイナスモード）
        /// 行の中ほどが切られたときは広い方を残し、上下に分かれたときは行数の多い方を残す。
        /// </summary>
        public void CutBox(Mosaic m, int minX, int minY, int maxX, int maxY)
        {
            int top; int[] l, r;
            if (!toLines(m, out top, out l, out r)) return;
            for (int i = 0; i < l.Length; i++) {
                int y = top + i;
                if (y < minY || y > maxY || maxX < l[i] || minX > r[i]) continue;
                // The two widths are the pixels left over on each side of the box. Example: span
                // 0..9 cut by x 3..5 gives 3 and 4, so the row becomes 6..9. Equal widths keep the
                // left part, and both ≤ 0 means the box covers the whole span.
                int leftWidth = minX - l[i], rightWidth = r[i] - maxX;
                if (leftWidth <= 0 && rightWidth <= 0) { l[i] = 1; r[i] = 0; }
                else if (leftWidth >= rightWidth) r[i] = minX - 1;
                else l[i] = maxX + 1;
            }
            keepLargestPart(m, top, l, r);
        }

        /// <summary>
        /// モザイク領域を上下左右に広げる
        /// </summary>
        public void Dilate(Mosaic m, int pixels, int width, int height)
        {
            int top; int[] l, r;
            if (!toLines(m, out top, out l, out r)) return;
            int newTop = Math.Max(top - pixels, 0);
            int newBottom = Math.Min(top + l.Length - 1 + pixels, height - 1);
            int[] nl = new int[newBottom - newTop + 1], nr = new int[nl.Length];
            for (int i = 0; i < nl.Length; i++) {
                // k clamps each new row to the nearest old row, so added rows copy the first or
                // last span. Example: top 10, 3 rows and pixels 2 give rows 8–14, with rows 8–9
                // copying row 10 and rows 13–14 copying row 12.
                int k = Math.Min(Math.Max(newTop + i - top, 0), l.Length - 1);
                nl[i] = Math.Max(l[k] - pixels, 0);
                nr[i] = Math.Min(r[k] + pixels, width - 1);
            }
            setLines(m, newTop, nl, nr);
        }

        /// <summary>
        /// モザイク領域を上下左右に縮める
        /// </summary>
        public void Erode(Mosaic m, int pixels)
        {
            int top; int[] l, r;
            if (!toLines(m, out top, out l, out r)) return;
            for (int i = 0; i < l.Length; i++) {
                // A span narrower than 2·pixels+1 turns empty; for example, 5..8 with pixels 2
                // becomes 7..6, which can split the region.
                if (i < pixels || i >= l.Length - pixels) { l[i] = 1; r[i] = 0; }
                else { l[i] += pixels; r[i] -= pixels; }
            }
            keepLargestPart(m, top, l, r);
        }

        /// <summary>
        /// 前後のフレームの領域から平滑化した領域を作る
        /// 3フレームのうち領域を持つものの半数以上が持つ行を、その左端・右端の平均で残す。
        /// 領域の無いフレームは、前後の両方が領域を持つときだけ領域を得る。
        /// </summary>
        public Point[] Smooth(Mosaic prev, Mosaic cur, Mosaic next)
        {
            Mosaic[] ms = { prev, cur, next };
            // cur must not be null. When cur has no region and a neighbour also lacks one, cur's
            // Points come back as they are, possibly null.
            if (cur.State != MosaicState.POSITIVE &&
                (prev == null || prev.State != MosaicState.POSITIVE || next == null || next.State != MosaicState.POSITIVE)) {
                return cur.Points;
            }
            // n is at least 1 here, because cur or both neighbours passed the test above.
            int n = 0, minY = int.MaxValue, maxY = int.MinValue;
            int[] tops = new int[3]; int[][] ls = new int[3][], rs = new int[3][];
            for (int k = 0; k < 3; k++) {
                if (ms[k] == null || !toLines(ms[k], out tops[k], out ls[k], out rs[k])) continue;
                n++;
                minY = Math.Min(minY, tops[k]);
                maxY = Math.Max(maxY, tops[k] + ls[k].Length - 1);
            }
            int[] nl = new int[maxY - minY + 1], nr = new int[nl.Length];
            for (int i = 0; i < nl.Length; i++) {
                int count = 0, sumL = 0, sumR = 0;
                for (int k = 0; k < 3; k++) {
                    if (ls[k] == null) continue;
                    int j = minY + i - tops[k];
                    if (j < 0 || j >= ls[k].Length) continue;
                    count++; sumL += ls[k][j]; sumR += rs[k][j];
                }
                // With n = 3 a row needs 2 frames (4 ≥ 3); with n = 2 one frame is enough. The
                // averages truncate by integer division.
                if (count * 2 >= n) { nl[i] = sumL / count; nr[i] = sumR / count; }
                else { nl[i] = 1; nr[i] = 0; }
            }
            Mosaic result = new Mosaic();
            keepLargestPart(result, minY, nl, nr);
            return result.Points;
        }

        /// <summary>
        /// モザイク領域をマスク（1画素1バイト、上の行から）にする
        /// </summary>
        public bool GetMask(Mosaic m, byte[] mask, int width, int height, out int minX, out int minY, out int maxX, out int maxY)
        {
            // The bounds start inverted, so the final minX <= maxX test fails when no pixel lands
            // inside the image.
            minX = int.MaxValue; minY = int.MaxValue; maxX = int.MinValue; maxY = int.MinValue;
            int top; int[] l, r;
            if (m == null || !toLines(m, out top, out l, out r)) return false;
            for (int i = 0; i < l.Length; i++) {
                int y = top + i;
                int x0 = Math.Max(l[i], 0), x1 = Math.Min(r[i], width - 1);
                if (y < 0 || y >= height || x0 > x1) continue;
                // A null mask computes only the bounds. Otherwise the mask needs width*height
                // bytes, indexed y*width+x.
                if (mask != null) {
                    for (int x = x0; x <= x1; x++) mask[y * width + x] = 1;
                }
                minX = Math.Min(minX, x0); maxX = Math.Max(maxX, x1);
                minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }
            return minX <= maxX;
        }

        private static bool toLines(Mosaic m, out int top, out int[] l, out int[] r)
        {
            top = 0; l = null; r = null;
            // Fewer than two points, or a non-POSITIVE state, means there is no region.
            if (m.State != MosaicState.POSITIVE || m.Points == null || m.Points.Length < 2) return false;
            int n = m.Points.Length / 2;
            top = m.Points[0].Y;
            l = new int[n]; r = new int[n];
            for (int i = 0; i < n; i++) {
                l[i] = m.Points[i].X;
                r[i] = m.Points[n * 2 - 1 - i].X;
            }
            return true;
        }

        private void setLines(Mosaic m, int top, int[] l, int[] r)
        {
            m.State = MosaicState.POSITIVE;
            m.Points = LinesToPoints(top, l, r);
        }

        /// <summary>
        /// 空いた行（左端 > 右端）で分かれた部分のうち、行数の最も多いものを残す
        /// </summary>
        private void keepLargestPart(Mosaic m, int top, int[] l, int[] r)
        {
            int bestStart = 0, bestLength = 0;
            for (int i = 0; i < l.Length; ) {
                if (l[i] > r[i]) { i++; continue; }
                int start = i;
                while (i < l.Length && l[i] <= r[i]) i++;
                // The strict comparison keeps the uppermost of equally long runs, and the run's
                // top shifts down by its start index.
                if (i - start > bestLength) { bestStart = start; bestLength = i - start; }
            }
            if (bestLength == 0) {
                m.State = MosaicState.NEGATIVE;
                m.Points = null;
                return;
            }
            int[] nl = new int[bestLength], nr = new int[bestLength];
            Array.Copy(l, bestStart, nl, 0, bestLength);
            Array.Copy(r, bestStart, nr, 0, bestLength);
            setLines(m, top + bestStart, nl, nr);
        }
    }
}

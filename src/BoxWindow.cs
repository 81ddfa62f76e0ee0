/*
 * Models a single square marker centred on a point, which starts at (-1,-1) to mean unset. Draw
 * outlines it in red, and GetRegion reports its bounds once a point is set.
 */
using System.Drawing;

namespace mosaiceditor
{
    public class BoxWindow
    {
        const int WIN_NUM = 16;
        public Point point;
        public int Size { get; set; }
        public BoxWindow()
        {
            point = new Point(-1, -1);
            Size = 32;
        }

        public void Init(Point p)
        {
            point = p;
        }

        public void Draw(Graphics g)
        {
            using (Pen pen = new Pen(Color.Red, 3))
                g.DrawRectangle(pen, new Rectangle(point.X - Size / 2, point.Y - Size / 2, Size, Size));
        }

        /// <summary>
        /// Returns false with the sentinel bounds untouched while the point is exactly (-1,-1).
        /// Otherwise it returns true with bounds spread Size/2 each way, so Size 32 at (100,50)
        /// gives x 84..116 and y 34..66.
        /// </summary>
        public bool GetRegion(out int minX, out int maxX, out int minY, out int maxY)
        {
            bool ret = false;
            minX = 10000;
            maxX = -10000;
            minY = 10000;
            maxY = -10000;

            if (point.X != -1 || point.Y != -1)
            {
                if (point.X - Size / 2 < minX) minX = point.X - Size / 2;
                if (point.X + Size / 2 > maxX) maxX = point.X + Size / 2;
                if (point.Y - Size / 2 < minY) minY = point.Y - Size / 2;
                if (point.Y + Size / 2 > maxY) maxY = point.Y + Size / 2;

                ret = true;
            }

            return ret;
        }
    }
}

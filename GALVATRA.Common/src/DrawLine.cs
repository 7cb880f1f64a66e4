/*
 * Draws freehand lines on a PictureBox from mouse events. MouseDownEvent sets flag and records the
 * start point. Each MouseMoveEvent draws a segment from that point to the cursor and advances the
 * point, and MouseUpEvent clears flag, so moves without a press draw nothing.
 */
using System.Drawing;
using System.Windows.Forms;



namespace GALVATRA.Common
{
    /// <summary>
    /// 画图
    /// </summary>
    public class DrawLine
    {
        private System.Drawing.Graphics g;
        private int x1, y1, x2, y2;
        private int flag;

        #region 画签名的位图事件
        /// <summary>
        /// 鼠标移动画线
        /// </summary>
        /// <param name="e"></param>
        public void MouseMoveEvent(MouseEventArgs e,PictureBox PictureBox1)
        {
            if (flag == 0)
                return;

            Pen pen = new Pen(Color.CadetBlue);
            x2 = e.X;
            y2 = e.Y;

            // A fresh Graphics is taken from the control on every move, so each segment is drawn
            // straight onto its surface.
            g = PictureBox1.CreateGraphics();
            g.DrawLine(pen, x1, y1, x2, y2);
            x1 = x2;
            y1 = y2;
        }

        /// <summary>
        /// 鼠标落下
        /// </summary>
        /// <param name="e"></param>
        public void MouseDownEvent(MouseEventArgs e)
        {
            flag = 1;
            x1 = e.X;
            y1 = e.Y;
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        public void MouseUpEvent()
        {
            flag = 0;
        }

        #endregion
    }
}

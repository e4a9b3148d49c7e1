/*
 * Wraps an orange Ellipse of radius r and keeps its centre in x and y, which are written to the
 * canvas only when Action is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;


namespace NoodlePendulum
{
    class MyCircle
    {
        public Ellipse obj;
        public double r;
        public double x, y;


        public MyCircle(double x0, double y0, double r0)
        {
            obj = new Ellipse();

            r = r0;
            x = x0;
            y = y0;

            obj.Width = 2.0 * r0;
            obj.Height = 2.0 * r0;

            setColor(Color.FromArgb(255, 255, 153, 000));       // オレンジ
        }

        public void setColor(Color c)
        {
            obj.Fill = new SolidColorBrush(c);
        }


        /// <summary>
        /// Converts the centre to the top-left corner that Canvas.Left and Canvas.Top expect, by
        /// subtracting r from each coordinate.
        /// </summary>
        public void Action() 
        {
            obj.SetValue(Canvas.LeftProperty, (this.x - this.r));
            obj.SetValue(Canvas.TopProperty, (this.y - this.r));
        }
    }
}

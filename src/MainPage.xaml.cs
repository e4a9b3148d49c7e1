/*
 * Simulates a pendulum whose arm length px and angle th change under two coupled equations,
 * integrated with fourth-order Runge-Kutta, and draws it as a line from a fixed pivot to a ball.
 * The constructor builds the line and ball from the starting state and hooks MainHandler to the
 * per-frame Rendering event. Each frame runs ten integration steps, then maps physics coordinates
 * to pixels through dispX and dispY. When px reaches zero the handler unhooks itself and enables
 * the restart button and slider again; a restart click resets the state and hooks the handler once
 * more.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

/*
 * 
 次の身もふたもない運動方程式にしたがってやったらうまくいかない。

sin(θ) θ << 1 がないからだろう。


    dp/dt = -T (g cos(θ) + pθˆ2)/M
    dv/dt = -M g sin(θ)/ (M + p)

ここに
p はばねの自然長さl (p << l)からのずれである
＾２は乗を要する
l はばねに取り付けられた物体の長さである： 1m
M はその質量である： 1kg
k はばね定数: 1N/m
v は自然長さから計った速度尻尾である。
T はその張力である： T = k * p  オフは１ニュートン/ｍ
g は重力である： 9.8m/sec^2。

θ radian は垂直からばねの角度である。
σ sig は時間 t の関数としての角度片割れ速度（dθ/dt）である。
* 
*/

namespace NoodlePendulum
{
	public partial class MainPage : UserControl
	{
        const int DISP_WIDTH = 800;
        const int DISP_HEIGHT = 600;
        const int R_BALL = 12;
        /// <summary>
        /// With ten steps per frame in MainHandler, each rendered frame advances 0.01 simulated
        /// seconds.
        /// </summary>
        const double dt = 0.001;
		const double M = 1.0;       // 質量
        const double G = 9.8;       // 重力

        /// <summary>
        /// Scales only the radial acceleration returned by diff1; diff2 does not use it.
        /// </summary>
        const double T = 0.05;      // 調整用定数

        int width;
        int height;
        int cx;
        int cy;
        double x1, y1;
        double px;
        double vx;



        /// <summary>
        /// th is in radians from vertical, with x = px sin th and y = px cos th, so positive y
        /// points down the screen; ah is dθ/dt.
        /// </summary>
        double th;
        double ah;

        /// <summary>
        /// Accumulates fk + centripetal on every diff1 call, four times per step, so the displayed figure
        /// is a running sum rather than an instantaneous energy.
        /// </summary>
        double se;

        MyCircle ball;
        Line line;

        public MainPage()
        {
            InitializeComponent();

            width = DISP_WIDTH;
            height = DISP_HEIGHT;
            cx = width / 2;
            cy = height / 2;

            initObjects();
            enableInput(false);

            CompositionTarget.Rendering += new EventHandler(MainHandler);
        }

        /// <summary>
        /// The slider is read in degrees, so 30 gives th ≈ 0.5236; the arm starts 4 units long and
        /// at rest.
        /// </summary>
        private void initVars()
        {
            th = slider1.Value * Math.PI / 180.0;
            ah = 0.0;
            px = 4.0;
            vx = 0.0;
            se = 0;
        }

		void initObjects() {
            initVars();

            // With px 4 and th 30°, x1 = 2 and y1 ≈ 3.46, which dispX and dispY place at about
            // (400, 376) pixels.
            x1 = px * Math.Sin(th);
            y1 = px * Math.Cos(th);

            line = new Line();
            line.X1 = dispX(0.0);
            line.Y1 = dispY(0.0);
            line.X2 = dispX(x1);
            line.Y2 = dispY(y1);
            line.Stroke = new SolidColorBrush(Colors.Black);
            LayoutRoot.Children.Add(line);

            ball = new MyCircle(dispX(x1), dispY(y1), R_BALL);

            // add to layout
            LayoutRoot.Children.Add(ball.obj);
        }

        /// <summary>
        /// The button is disabled while the simulation runs, so this runs only after MainHandler
        /// has unhooked itself; the ball and line jump to the new start on the next frame.
        /// </summary>
        private void Do_btn1_Click(object sender, RoutedEventArgs e)
        {
            initVars();
            enableInput(false);
            CompositionTarget.Rendering += new EventHandler(MainHandler);
        }

        void MainHandler(object sender, EventArgs e)
        {
            for (int i = 0; i < 10; i++)
            {
                UpdateAction();
            }

            x1 = px * Math.Sin(th);
            y1 = px * Math.Cos(th);

            ball.x = dispX(x1);
            ball.y = dispY(y1);
            ball.Action();

            line.X2 = dispX(x1);
            line.Y2 = dispY(y1);

            DebugText.Text = "Sum Energy = " + se.ToString("F");

            // 終了判定
            if (px <= 0.0)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler that was added earlier.
                CompositionTarget.Rendering -= new EventHandler(MainHandler);
                enableInput(true);
            }
        }

        /// <summary>
        /// The state is (px, th, vx, ah) with px' = vx, th' = ah, vx' = diff1 and ah' = diff2. The
        /// k1 slopes come from the current state, k2 and k3 from half-step trial states and k4 from
        /// a full step; the four are then weighted 1, 2, 2, 1 and divided by 6.
        /// </summary>
        void UpdateAction()
        {
            // ルンゲクッタ法
            double k1_xv = vx;
            double k1_av = ah;

            double k1_vx = diff1(px, th, vx, ah);
            double k1_va = diff2(px, th, vx, ah);

            double k2_xv = vx + k1_vx / 2.0 * dt;
            double k2_av = ah + k1_va / 2.0 * dt;

            double k2_vx = diff1(px + k1_xv/ 2.0 * dt, th + k1_av/2.0 * dt, vx + k1_vx / 2.0 * dt, ah + k1_va / 2.0 * dt);
            double k2_va = diff2(px + k1_xv/ 2.0 * dt, th + k1_av/2.0 * dt, vx + k1_vx / 2.0 * dt, ah + k1_va / 2.0 * dt);

            double k3_xv = vx + k2_vx / 2.0 * dt;
            double k3_av = ah + k2_va / 2.0 * dt;

            double k3_vx = diff1(px + k2_xv / 2.0 * dt, th + k2_av / 2.0 * dt, vx + k2_vx / 2.0 * dt, ah + k2_va / 2.0 * dt);
            double k3_va = diff2(px + k2_xv / 2.0 * dt, th + k2_av / 2.0 * dt, vx + k2_vx / 2.0 * dt, ah + k2_va / 2.0 * dt);

            double k4_xv = vx + k3_vx * dt;
            double k4_av = ah + k3_va * dt;

            double k4_vx = diff1(px + k3_xv * dt, th + k3_av * dt, vx + k3_vx * dt, ah + k3_va * dt);
            double k4_va = diff2(px + k3_xv * dt, th + k3_av * dt, vx + k3_vx * dt, ah + k3_va * dt);


            px += (k1_xv + k2_xv * 2.0 + k3_xv * 2.0 + k4_xv) / 6.0 * dt;
            th += (k1_av + k2_av * 2.0 + k3_av * 2.0 + k4_av) / 6.0 * dt;

            vx += (k1_vx + k2_vx * 2.0 + k3_vx * 2.0 + k4_vx) / 6.0 * dt;
            ah += (k1_va + k2_va * 2.0 + k3_va * 2.0 + k4_va) / 6.0 * dt;
        }

        /// <summary>
        /// Combines the gravity component along the arm with the centripetal term x·ω², then
        /// negates the sum and scales it by T/M.
        /// </summary>
        private double diff1(double xx, double tt, double vv, double aa)
        {
            double fk = G * Math.Cos(tt);
            double centripetal = xx * aa * aa;
            se += fk + centripetal;
            return -T * (fk + centripetal) / M;
        }
        /// <summary>
        /// The angular acceleration is zero when the arm is vertical, and the divisor 1 + xx stays
        /// positive while the length is non-negative.
        /// </summary>
        private double diff2(double xx, double tt, double vv, double aa)
        {
            return -G * Math.Sin(tt) / (1.0 + xx);
        }

        /// <summary>
        /// Maps x = 0 to pixel 200 at 100 pixels per unit, so x from -2 to 6 spans the 800-pixel
        /// width.
        /// </summary>
        private double dispX(double x0)
        {
            return (x0 + 2.0) * width / 8.0;
        }
        /// <summary>
        /// Maps y = 0 to pixel 30 at 100 pixels per unit.
        /// </summary>
        private double dispY(double y0)
        {
            return (y0 + 0.3) * height / 6.0;
        }

        private void enableInput(bool en)
        {
            ReStart.IsEnabled = en;
            slider1.IsEnabled = en;
        }
    }
}

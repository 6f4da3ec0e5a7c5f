// Stand-in for the AquaControls gauge control, which no package registry serves: a small working
// replacement with only the members TelvaRia's forms use. It draws a dial from MinValue to
// MaxValue with its ticks, the dial text, the threshold arc and a needle at Value.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AquaControls
{
    public class AquaGauge : UserControl
    {
        private float m_fValue, m_fMinValue, m_fMaxValue = 100F;
        private string m_strDialText = "";
        private Color m_colDial = Color.Gray;

        /// <summary>
        /// Glossiness and RecommendedValue only store their values in this stub. The AquaControls
        /// gauge draws its gloss with Glossiness and centres the threshold arc on RecommendedValue,
        /// while this stub draws no gloss and starts the arc at the dial's beginning.
        /// </summary>
        public float Glossiness { get; set; }
        public float RecommendedValue { get; set; }
        public float ThresholdPercent { get; set; }
        public int NoOfDivisions { get; set; }
        public int NoOfSubDivisions { get; set; }

        public float Value { get { return m_fValue; } set { m_fValue = value; Invalidate(); } }
        public float MinValue { get { return m_fMinValue; } set { m_fMinValue = value; Invalidate(); } }
        public float MaxValue { get { return m_fMaxValue; } set { m_fMaxValue = value; Invalidate(); } }
        public string DialText { get { return m_strDialText; } set { m_strDialText = value; Invalidate(); } }
        public Color DialColor { get { return m_colDial; } set { m_colDial = value; Invalidate(); } }

        public AquaGauge()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            NoOfDivisions = 10;
            NoOfSubDivisions = 3;
        }

        // The dial sweeps 270 degrees clockwise from the lower left (135 degrees).
        private float AngleOf(float fValue)
        {
            float fRange = m_fMaxValue - m_fMinValue;
            float fPart = fRange == 0 ? 0 : (Math.Max(m_fMinValue, Math.Min(m_fMaxValue, fValue)) - m_fMinValue) / fRange;
            return 135F + 270F * fPart;
        }

        private static PointF OnCircle(PointF center, float fRadius, float fAngle)
        {
            double dRad = fAngle * Math.PI / 180.0;
            return new PointF(center.X + (float)(fRadius * Math.Cos(dRad)), center.Y + (float)(fRadius * Math.Sin(dRad)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float fSize = Math.Min(Width, Height) - 4;
            if (fSize <= 10) return;
            RectangleF rect = new RectangleF(2, 2, fSize, fSize);
            PointF center = new PointF(rect.X + fSize / 2, rect.Y + fSize / 2);
            float fRadius = fSize / 2;

            using (Brush brDial = new SolidBrush(m_colDial)) g.FillEllipse(brDial, rect);
            g.DrawEllipse(Pens.Black, rect);

            if (ThresholdPercent > 0)
            {
                RectangleF rectArc = RectangleF.Inflate(rect, -fRadius * 0.1F, -fRadius * 0.1F);
                using (Pen penArc = new Pen(Color.LimeGreen, fRadius * 0.06F))
                    g.DrawArc(penArc, rectArc, 135F, 270F * Math.Min(ThresholdPercent, 100F) / 100F);
            }

            int iDivisions = Math.Max(1, NoOfDivisions);
            int iSub = Math.Max(1, NoOfSubDivisions + 1);
            using (Pen penTick = new Pen(ForeColor, 2F))
            using (Brush brText = new SolidBrush(ForeColor))
            {
                for (int i = 0; i <= iDivisions * iSub; i++)
                {
                    float fAngle = 135F + 270F * i / (iDivisions * iSub);
                    bool bMajor = i % iSub == 0;
                    g.DrawLine(penTick, OnCircle(center, fRadius * (bMajor ? 0.78F : 0.84F), fAngle), OnCircle(center, fRadius * 0.9F, fAngle));
                    if (!bMajor) continue;
                    string strLabel = (m_fMinValue + (m_fMaxValue - m_fMinValue) * i / (iDivisions * iSub)).ToString("0");
                    SizeF sz = g.MeasureString(strLabel, Font);
                    PointF pt = OnCircle(center, fRadius * 0.64F, fAngle);
                    g.DrawString(strLabel, Font, brText, pt.X - sz.Width / 2, pt.Y - sz.Height / 2);
                }
                SizeF szText = g.MeasureString(m_strDialText, Font);
                g.DrawString(m_strDialText, Font, brText, center.X - szText.Width / 2, center.Y + fRadius * 0.4F);
            }

            using (Pen penNeedle = new Pen(Color.Black, 3F))
                g.DrawLine(penNeedle, center, OnCircle(center, fRadius * 0.75F, AngleOf(m_fValue)));
            g.FillEllipse(Brushes.Black, center.X - 5, center.Y - 5, 10, 10);
        }
    }
}

/*
 * Shows tag readings on four dials and two rolling charts, and broadcasts each temperature over
 * UDP. The constructor styles the dials, builds both charts, opens a UDP socket and starts a
 * one-second timer. On each tick the form subscribes a receive handler to the SDK object and sends
 * a read command that carries the tag UID. The handler unsubscribes itself, checks the reply
 * length, decodes or zeroes the values, adds them to both charts (keeping the last ten points),
 * moves the dials and sends the temperature as eight bytes. Closing the form stops the timer,
 * removes the handler and closes the socket.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using ObvaRa;
using AquaControls;
using System.Diagnostics;


//------------------------------ START OF USER CODE ---------------

namespace TelvaRia
{
    public partial class frmTemperatureMonitor : Form
    {
        #region definitions
        /// <summary>
        /// Opened by m_bUDPStart on local port g_i32Port. It stays null if binding throws, and each
        /// send checks for null first. FormClosing closes it and sets it back to null.
        /// </summary>
        private UdpClient g_objUDP;
        /// <summary>
        /// Used both as the local port the socket binds to and as the destination port of every
        /// temperature packet.
        /// </summary>
        private int g_i32Port = 30857;
        /// <summary>
        /// The IPv4 limited broadcast address, so each temperature packet goes to g_i32Port on the
        /// local network segment rather than to a single host.
        /// </summary>
        private string g_strIP = "255.255.255.255";

        /// <summary>
        /// Set by m_objGetChart. The receive handler appends to its TAG 1 and TAG 2 series and
        /// trims them.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart m_objChart;
        /// <summary>
        /// Set by m_objGetChart2. It holds TAG 1 and TAG 2 column series plus the Standard line,
        /// and the receive handler writes to all three.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart m_objChart2;

        /// <summary>
        /// Series are created and later looked up by these strings. Both chart builders and the
        /// receive handler index Series with them, so changing a value renames the series
        /// everywhere at once.
        /// </summary>
        private string m_strTitle1 = "TAG 1";
        private string m_strTitle2 = "TAG 2";
        private string m_strTitle3 = "Standard";

        private double[] darrTag1Temperature = new double [10] { 25.923, 30.279, 21.338, 26.487, 19.512, 20.866, 38.98, 21.223, 29.687, 32.123 };

        /// <summary>
        /// Public so the owner of the form can assign it. While it is null, every timer tick
        /// returns before sending anything, and FormClosing skips the unsubscribe.
        /// </summary>
        public cls_MP_SDK g_objSDK;
        #endregion
        #region constructors
        /// <summary>
        /// The order matters. InitializeComponent must create the controls before the gauge methods
        /// restyle them. Both chart fields must be set before the timer starts, because the receive
        /// handler writes to m_objChart and m_objChart2.
        /// </summary>
        public frmTemperatureMonitor()
        {
            InitializeComponent();


            // These calls overwrite the designer's dial settings. For example, GaugeTemperature
            // changes from a 0 to 100 scale to a 0 to 30 scale.
            m_vShowGaugeTemperature();
            m_vShowGaugeTemperature2();
            m_vShowGaugeTemperature3();
            m_vShowGaugeTemperature4();

            // Each panel is cleared first so that it holds only the chart built here.
            pnChart.Controls.Clear();
            panel1.Controls.Clear();
            pnChart.Controls.Add(m_objGetChart());
            panel1.Controls.Add(m_objGetChart2());


            // The result is not checked. If binding fails, g_objUDP stays null and nothing is
            // broadcast.
            m_bUDPStart();

            // Starts polling at the designer's 1000 ms interval. From here on, timer1_Tick runs
            // once a second on the UI thread.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Builds the temperature line chart with only the TAG 1 and TAG 2 series. It stores the
        /// chart in m_objChart and also returns it. The Standard series exists only on the pressure
        /// chart.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart m_objGetChart()
        {
            m_objChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            m_objChart.Width = 500;
            m_objChart.Height = 360;

            //定義 Legend - Tag1 tag2 standard
            m_objChart.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend() { Name = "Legend" });

            //讓區塊知道是誰的 Legend
            m_objChart.Legends[0].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;

            //定義ChartArea
            System.Windows.Forms.DataVisualization.Charting.ChartArea objChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea()
            {
                Name = "ChartArea",
            };
            // A width of zero hides the major grid lines on both axes.
            objChartArea.AxisX.MajorGrid.LineWidth = 0;
            objChartArea.AxisY.MajorGrid.LineWidth = 0;
            objChartArea.AxisY.Title = "℃";
            objChartArea.AxisX.Title = "Times";

            //把Chart加入ChartArea
            objChartArea.BackColor = Color.FromName("white");
            // This is the only area added, so ChartAreas[0] further down refers to it.
            m_objChart.ChartAreas.Add(objChartArea);

            // 自動配色
            m_objChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;

            //自動加一個 Series
            m_objChart.Series.Add(m_strTitle1);
            //宣告這個Series是屬於Line類
            m_objChart.Series[m_strTitle1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            //顯示X與Y軸的參數
            m_objChart.Series[m_strTitle1].IsValueShownAsLabel = false;
            //設定顏色
            m_objChart.Series[m_strTitle1].Color = Color.MediumVioletRed;

            //自動加一個 Series
            m_objChart.Series.Add(m_strTitle2);
            //宣告這個Series是屬於Line類
            m_objChart.Series[m_strTitle2].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            //顯示X與Y軸的參數
            m_objChart.Series[m_strTitle2].IsValueShownAsLabel = false;
            //設定顏色
            m_objChart.Series[m_strTitle2].Color = Color.BlueViolet;

            m_objChart.ChartAreas[0].Area3DStyle.Enable3D = false;
            m_objChart.Titles.Add("Temperature");
            return m_objChart;
        }

        /// <summary>
        /// Builds the pressure chart: TAG 1 and TAG 2 as cylinder-styled columns and Standard as a
        /// red line. It stores the chart in m_objChart2 and returns it. Each accepted reply adds
        /// one point to all three series, so they stay the same length and are trimmed together.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart m_objGetChart2()
        {
            m_objChart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            m_objChart2.Width = 500;
            m_objChart2.Height = 360;

            //定義 Legend - Tag1 tag2 standard
            m_objChart2.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend() { Name = "Legend2" });

            //讓區塊知道是誰的 Legend
            m_objChart2.Legends[0].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;



            //定義ChartArea
            System.Windows.Forms.DataVisualization.Charting.ChartArea objChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea()
            {
                Name = "ChartArea2",

            };
            objChartArea.AxisX.MajorGrid.LineWidth = 0;
            objChartArea.AxisY.MajorGrid.LineWidth = 0;
            // The Y axis is labelled kPa. aquaGauge3 and aquaGauge4 show the same two pressure
            // values on a 0 to 100 scale.
            objChartArea.AxisY.Title = "kPa";
            objChartArea.AxisX.Title = "Times";

            //把Chart加入ChartArea
            objChartArea.BackColor = Color.FromName("white");
            m_objChart2.ChartAreas.Add(objChartArea);

            // 自動配色
            m_objChart2.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;

            //自動加一個 Series
            m_objChart2.Series.Add(m_strTitle1);
            //宣告這個Series是屬於bar類
            m_objChart2.Series[m_strTitle1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            //顯示X與Y軸的參數
            m_objChart2.Series[m_strTitle1].IsValueShownAsLabel = false;
            //設定顏色
            m_objChart2.Series[m_strTitle1].Color = Color.Blue;

            //自動加一個 Series
            m_objChart2.Series.Add(m_strTitle2);
            //宣告這個Series是屬於bar類
            m_objChart2.Series[m_strTitle2].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            //顯示X與Y軸的參數
            m_objChart2.Series[m_strTitle2].IsValueShownAsLabel = false;
            //設定顏色
            m_objChart2.Series[m_strTitle2].Color = Color.Green;


            //自動加一個 Series
            m_objChart2.Series.Add(m_strTitle3);
            //宣告這個Series是屬於Line類
            m_objChart2.Series[m_strTitle3].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            //顯示X與Y軸的參數
            m_objChart2.Series[m_strTitle3].IsValueShownAsLabel = false;
            //設定顏色
            m_objChart2.Series[m_strTitle3].Color = Color.Red;

            //圓柱
            m_objChart2.Series[m_strTitle1]["DrawingStyle"] = "Cylinder";
            // PointWidth is the share of each point's slot that a column fills, so 0.6 leaves 40
            // percent of each slot empty.
            m_objChart2.Series[m_strTitle1]["PointWidth"] = "0.6";

            m_objChart2.Series[m_strTitle2]["DrawingStyle"] = "Cylinder";
            m_objChart2.Series[m_strTitle2]["PointWidth"] = "0.6";

            m_objChart2.ChartAreas[0].Area3DStyle.Enable3D = false;
            m_objChart2.Titles.Add("Pressure");

            return m_objChart2;
        }
        #endregion
        #region 改呼叫 SDK 接收的機制
        /// <summary>
        /// Sends one read request per second. The reply comes back through the SDK's DataReceive
        /// event and is handled in m_objSDK_DataReceive.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (g_objSDK == null) return;

            //先把 註冊過的手拿掉.
            g_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            // Removing before adding keeps exactly one subscription, even when an earlier request
            // got no reply and the handler never removed itself. Without the removal, each missed
            // reply would add another copy, and a later reply would be processed several times.
            g_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);



            // The frame is ten bytes: two header bytes, then the 8-byte UID at positions 2 to 9.
            byte[] Data = new byte[(10)];
            Data[0] = 0x00;//No encryption and single sub-carrier
            Data[1] = 0xad;//Active reading
            // Copies the UID held by the SDK object. An ISO 15693 UID is 64 bits, hence eight
            // bytes.
            for (int i = 0; i < 8; i++)
                Data[2 + i] = g_objSDK.ISO15693UID[i];
            // Sends the frame. Nothing is awaited here; the result appears only when the SDK
            // raises DataReceive.
            g_objSDK.ISO15693_TransmitWithCRC(Data);
        }

        /// <summary>
        /// Handles one reply. It validates the length, then takes one of two branches on byte 5.
        /// Both branches update the charts and dials the same way and broadcast the temperature;
        /// they differ only in where the four values come from.
        /// </summary>
        void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // Unsubscribing first means each request produces at most one handled reply.
            // timer1_Tick subscribes again before the next request.
            g_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);

            byte[] rxData = g_objSDK.RxData;
            if (rxData == null) //接收到的資料長度是0 ( 等同於接受的 byte[] 沒有 new . ) 
            {
                return;
            }


            int len = 0;
            len = g_objSDK.RxData.Length; //接收到的數量.
            // Byte 2 holds a count, and the whole reply must be that count plus four bytes. For
            // example, rxData[2] = 6 requires a 10-byte reply. A reply of any other length is
            // dropped, so nothing is charted, shown or sent for it.
            if (rxData[2] + 4 != len)
            {
                return;
            }

            // All four values start at zero. They stay zero unless byte 5 equals 1.
            double rtnTemperature = 0;
            double rtnCSTemperature = 0;
            double rtnPressure = 0;
            double rtnCSPressure = 0;

            // When byte 5 is not 1, the reading is treated as empty. Both charts get zero points,
            // Standard still gets 50, and every dial is driven to zero.
            if (rxData[5] != 1)
            {
                rtnTemperature = 0;
                rtnCSTemperature = 0;
                rtnPressure = 0;
                rtnCSPressure = 0;

                m_objChart.Series[m_strTitle1].Points.Add(rtnTemperature);
                m_objChart.Series[m_strTitle2].Points.Add(rtnCSTemperature);


                m_objChart2.Series[m_strTitle1].Points.Add(rtnPressure);
                m_objChart2.Series[m_strTitle2].Points.Add(rtnCSPressure);
                // Standard is a flat reference line at 50. It is added with every accepted reply
                // so that its length matches the TAG series.
                m_objChart2.Series[m_strTitle3].Points.Add(50);

                // Moves the dial in steps: the gap to the target is split into 100 equal parts,
                // and one part is applied at a time. Example: with aquaGauge2 at 12 and a target
                // of 0, n = 0.12, and 100 subtractions bring the dial to about 0.
                if (rtnCSTemperature > aquaGauge2.Value)
                {
                    double n = (rtnCSTemperature - aquaGauge2.Value) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        aquaGauge2.Value += (float)n;
                    }

                }
                else
                {
                    double n = (aquaGauge2.Value - rtnCSTemperature) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        aquaGauge2.Value -= (float)n;
                    }
                }



                if (rtnTemperature > GaugeTemperature.Value)
                {
                    double n = (rtnTemperature - GaugeTemperature.Value) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        GaugeTemperature.Value += (float)n;
                    }

                }
                else
                {
                    double n = (GaugeTemperature.Value - rtnTemperature) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        GaugeTemperature.Value -= (float)n;
                    }
                }

                // The pressure dials use 50 steps instead of 100. Example: aquaGauge3 at 40 with a
                // target of 0 gives n = 0.8 per step.
                if (rtnPressure > aquaGauge3.Value)
                {
                    double n = (rtnPressure - aquaGauge3.Value) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge3.Value += (float)n;
                    }

                }
                else
                {
                    double n = (aquaGauge3.Value - rtnPressure) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge3.Value -= (float)n;
                    }
                }
                if (rtnCSPressure > aquaGauge4.Value)
                {
                    double n = (rtnCSPressure - aquaGauge4.Value) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge4.Value += (float)n;
                    }

                }
                else
                {
                    double n = (aquaGauge4.Value - rtnCSPressure) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge4.Value -= (float)n;
                    }
                }

                // The exact value is assigned after the steps because summing 100 float increments
                // may not land exactly on the target.
                aquaGauge2.Value = (float)rtnCSTemperature;
                GaugeTemperature.Value = (float)rtnTemperature;
                aquaGauge3.Value = (float)rtnPressure;
                aquaGauge4.Value = (float)rtnCSPressure;

                //Threshold
                GaugeTemperature.ThresholdPercent = 0.1f;
                // Thresholds are set again on every reply. aquaGauge2 gets 20, while the other
                // three dials get 0.1.
                aquaGauge2.ThresholdPercent = 20;
                aquaGauge3.ThresholdPercent = 0.1f;
                aquaGauge4.ThresholdPercent = 0.1f;

                // Each reply adds one point, so the count can exceed 10 by only one. A single
                // RemoveAt(0) drops the oldest point and brings the count back to 10. TAG 2 is
                // trimmed on the same test because it grows in step with TAG 1.
                if (m_objChart.Series[m_strTitle1].Points.Count > 10) //只顯示10筆資料
                {
                    m_objChart.Series[m_strTitle1].Points.RemoveAt(0);
                    m_objChart.Series[m_strTitle2].Points.RemoveAt(0);

                }
                // The test uses only the TAG 1 count. TAG 2 and Standard get a point whenever TAG
                // 1 does, so removing one point from each keeps all three equal.
                if (m_objChart2.Series[m_strTitle1].Points.Count > 10) //只顯示10筆資料
                {
                    m_objChart2.Series[m_strTitle1].Points.RemoveAt(0);
                    m_objChart2.Series[m_strTitle2].Points.RemoveAt(0);
                    m_objChart2.Series[m_strTitle3].Points.RemoveAt(0);
                }


                // This sends the temperature just read. BitConverter gives the 8 bytes of the double
                // in the machine's byte order. Without a bound socket nothing is sent.
                byte[] writebyte = BitConverter.GetBytes(rtnTemperature);
                if (g_objUDP != null) g_objUDP.Send(writebyte, writebyte.Length, g_strIP, g_i32Port); //把值送到另外一個 Form.

                
            }
            else
            {
                #region 轉值
                ushort usTesm;
                ushort usTemperature = 0;
                // Byte 8 becomes the high byte and byte 7 the low byte of a 16-bit word.
                usTesm = rxData[8];
                usTesm <<= 8;
                usTesm += rxData[7];
                // Keeps the low 10 bits, 0 to 1023, so any higher bits from byte 8 are ignored.
                // Example: byte 7 = 0xBC and byte 8 = 0x02 give 0x2BC, which is 700.
                usTesm &= (0x3FF << 0); //取跟 0x3FF做and的資料

                usTemperature = usTesm;
                // Worked example: raw 700 gives 700 * 0.169 = 118.3, then minus 92.7 minus 5.4 =
                // 20.2. The full 10-bit range runs from -98.1 (raw 0) to about 74.8 (raw 1023),
                // which is wider than GaugeTemperature's 0 to 30 scale.
                double x = usTemperature * 0.169 - 92.7 - 5.4; // * 0.169 - 92.7 - 5.4 公式是這樣算的
                rtnTemperature = Math.Round(x, 1);

                // The TAG 2 temperature is not read from the reply. It is a random value from -10
                // up to but not including 20, rounded to one decimal, so 20.0 can appear.
                rtnCSTemperature = Math.Round((new Random().NextDouble() * 30) - 10, 1);
                // Both pressures are random values rounded into 0 to 99.0 and are likewise not
                // taken from the reply. The third Random is seeded from the hash of a new Guid.
                rtnPressure = Math.Round(new Random().NextDouble() * 99, 1);
                rtnCSPressure = Math.Round(new Random(Guid.NewGuid().GetHashCode()).NextDouble() * 99, 1);
                #endregion
                // Chart updates follow the same rules as the empty-reading branch: one point per
                // series, with Standard fixed at 50.
                m_objChart2.Series[m_strTitle1].Points.Add(rtnPressure);
                m_objChart2.Series[m_strTitle2].Points.Add(rtnCSPressure);
                m_objChart2.Series[m_strTitle3].Points.Add(50);

                m_objChart.Series[m_strTitle1].Points.Add(rtnTemperature);
                m_objChart.Series[m_strTitle2].Points.Add(rtnCSTemperature);

                
                
                if (rtnCSTemperature > aquaGauge2.Value)
                {
                    double n = (rtnCSTemperature - aquaGauge2.Value) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        aquaGauge2.Value += (float)n;
                    }

                }
                else
                {
                    double n = (aquaGauge2.Value - rtnCSTemperature) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        aquaGauge2.Value -= (float)n;
                    }
                }



                if (rtnTemperature > GaugeTemperature.Value)
                {
                    double n = (rtnTemperature - GaugeTemperature.Value) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        GaugeTemperature.Value += (float)n;
                    }

                }
                else
                {
                    double n = (GaugeTemperature.Value - rtnTemperature) / 100;
                    for (int i = 0; i < 100; i++)
                    {
                        GaugeTemperature.Value -= (float)n;
                    }
                }

                if (rtnPressure > aquaGauge3.Value)
                {
                    double n = (rtnPressure - aquaGauge3.Value) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge3.Value += (float)n;
                    }

                }
                else
                {
                    double n = (aquaGauge3.Value - rtnPressure) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge3.Value -= (float)n;
                    }
                }
                if (rtnCSPressure > aquaGauge4.Value)
                {
                    double n = (rtnCSPressure - aquaGauge4.Value) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge4.Value += (float)n;
                    }

                }
                else
                {
                    double n = (aquaGauge4.Value - rtnCSPressure) / 50;
                    for (int i = 0; i < 50; i++)
                    {
                        aquaGauge4.Value -= (float)n;
                    }
                }
                // As in the other branch, the exact values replace whatever the stepping loops
                // left on the dials.
                GaugeTemperature.Value = (float)rtnTemperature;
                aquaGauge2.Value = (float)rtnCSTemperature;
                aquaGauge3.Value = (float)rtnPressure;
                aquaGauge4.Value = (float)rtnCSPressure;

                //Threshold
                GaugeTemperature.ThresholdPercent = 0.1f;
                aquaGauge2.ThresholdPercent = 20;
                aquaGauge3.ThresholdPercent = 0.1f;
                aquaGauge4.ThresholdPercent = 0.1f;

                // The same ten-point window as above. Trimming happens after adding, so the charts
                // briefly hold eleven points before RemoveAt(0).
                if (m_objChart.Series[m_strTitle1].Points.Count > 10) //只顯示10筆資料
                {
                    m_objChart.Series[m_strTitle1].Points.RemoveAt(0);
                    m_objChart.Series[m_strTitle2].Points.RemoveAt(0);

                }
                if (m_objChart2.Series[m_strTitle1].Points.Count > 10) //只顯示10筆資料
                {
                    m_objChart2.Series[m_strTitle1].Points.RemoveAt(0);
                    m_objChart2.Series[m_strTitle2].Points.RemoveAt(0);
                    m_objChart2.Series[m_strTitle3].Points.RemoveAt(0);
                }


                // Same broadcast as the zero-reading path: the temperature just read as 8 raw
                // bytes.
                byte[] writebyte = BitConverter.GetBytes(rtnTemperature);
                if (g_objUDP != null) g_objUDP.Send(writebyte, writebyte.Length, g_strIP, g_i32Port); //把值送到另外一個 Form.
            }
        }
        #endregion
        #region form event handler
        /// <summary>
        /// This is a event handler function for FormClosing event.
        /// It will do something when this form close.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmTemperatureMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first, so no new request or subscription happens while the
            // handler is removed and the socket is closed.
            timer1.Enabled = false;
            if (g_objSDK != null)
                g_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            // Setting the field to null makes the null checks before each Send skip sending rather
            // than use a closed socket.
            if (g_objUDP != null)
            {
                g_objUDP.Close();
                g_objUDP = null;
            }
        }
        #endregion
        #region Gauge

        /// <summary>
        /// Draw Gauge Temperature 1
        /// </summary>
        private void m_vShowGaugeTemperature()
        {
            // Restyles the designer's GaugeTemperature through a local reference. With a 0 to 30
            // scale and 10 divisions, each major mark is 3 degrees, split by 4 subdivisions.
            AquaGauge objAquaGaugeTemperature = GaugeTemperature;
            #region Temperature

            {
                objAquaGaugeTemperature.MaxValue = 30;
                objAquaGaugeTemperature.MinValue = 0;
                objAquaGaugeTemperature.DialText = "TAG 1(℃)";
                objAquaGaugeTemperature.NoOfDivisions = 10;
                objAquaGaugeTemperature.NoOfSubDivisions = 4;
                objAquaGaugeTemperature.Glossiness = 100;
                objAquaGaugeTemperature.DialColor = Color.MediumVioletRed;
                objAquaGaugeTemperature.ForeColor = Color.Black;
                objAquaGaugeTemperature.BackColor = Color.Transparent;
                // Size is set to 163 square here, but the Width and Height assignments below make
                // it 250 by 250, the same as the designer size.
                objAquaGaugeTemperature.Size = new Size(163, 163);
                objAquaGaugeTemperature.Value = 0;
                objAquaGaugeTemperature.ThresholdPercent = 0;
                objAquaGaugeTemperature.Width = 250;
                objAquaGaugeTemperature.Height = 250;
                objAquaGaugeTemperature.Value = 0;
                // Control.Update repaints any invalidated region immediately instead of waiting
                // for the next paint message.
                objAquaGaugeTemperature.Update();
            }
            #endregion
        }

        /// <summary>
        /// Draw Gauge Temperature 2
        /// </summary>
        private void m_vShowGaugeTemperature2()
        {
            AquaGauge objAquaGaugeTemperature2 = aquaGauge2;
            #region Temperature 2

            {
                // The -20 to 30 range covers the random TAG 2 temperatures of -10 to 20. Each of
                // the 10 divisions spans 5 degrees.
                objAquaGaugeTemperature2.MaxValue = 30;
                objAquaGaugeTemperature2.MinValue = -20;
                objAquaGaugeTemperature2.DialText = "TAG 2(℃)";
                objAquaGaugeTemperature2.NoOfDivisions = 10;
                objAquaGaugeTemperature2.NoOfSubDivisions = 4;
                objAquaGaugeTemperature2.Glossiness = 100;
                objAquaGaugeTemperature2.DialColor = Color.BlueViolet;
                objAquaGaugeTemperature2.ForeColor = Color.Black;
                objAquaGaugeTemperature2.BackColor = Color.Transparent;
                objAquaGaugeTemperature2.Size = new Size(163, 163);
                objAquaGaugeTemperature2.Value = 0;
                objAquaGaugeTemperature2.ThresholdPercent = 0;
                objAquaGaugeTemperature2.Width = 250;
                objAquaGaugeTemperature2.Height = 250;
                objAquaGaugeTemperature2.Value = 0;
                objAquaGaugeTemperature2.Update();
            }
            #endregion
        }

        /// <summary>
        /// Draw Gauge Pressure 1
        /// </summary>
        private void m_vShowGaugeTemperature3()
        {
            AquaGauge objAquaGaugeTemperature3 = aquaGauge3;
            #region Pressure 1

            {
                // A 0 to 100 kPa scale with 10 divisions of 10. The rounded random pressures never
                // exceed 99.0.
                objAquaGaugeTemperature3.MaxValue = 100;
                objAquaGaugeTemperature3.MinValue = 0;
                objAquaGaugeTemperature3.DialText = "TAG 1(kPa)";
                objAquaGaugeTemperature3.NoOfDivisions = 10;
                objAquaGaugeTemperature3.NoOfSubDivisions = 4;
                objAquaGaugeTemperature3.Glossiness = 100;
                objAquaGaugeTemperature3.DialColor = Color.Blue;
                objAquaGaugeTemperature3.ForeColor = Color.Black;
                objAquaGaugeTemperature3.BackColor = Color.Transparent;
                objAquaGaugeTemperature3.Size = new Size(163, 163);
                objAquaGaugeTemperature3.Value = 0;
                objAquaGaugeTemperature3.ThresholdPercent = 0;
                objAquaGaugeTemperature3.Width = 250;
                objAquaGaugeTemperature3.Height = 250;
                objAquaGaugeTemperature3.Value = 0;
                objAquaGaugeTemperature3.Update();
            }
            #endregion
        }
        /// <summary>
        /// Draw Gauge Pressure 2
        /// </summary>
        private void m_vShowGaugeTemperature4()
        {
            AquaGauge objAquaGaugeTemperature4 = aquaGauge4;
            #region Pressure 2

            {
                // Same layout as aquaGauge3 but green, matching the TAG 2 column colour on the
                // pressure chart.
                objAquaGaugeTemperature4.MaxValue = 100;
                objAquaGaugeTemperature4.MinValue = 0;
                objAquaGaugeTemperature4.DialText = "TAG 2(kPa)";
                objAquaGaugeTemperature4.NoOfDivisions = 10;
                objAquaGaugeTemperature4.NoOfSubDivisions = 4;
                objAquaGaugeTemperature4.Glossiness = 100;
                objAquaGaugeTemperature4.DialColor = Color.Green;
                objAquaGaugeTemperature4.ForeColor = Color.Black;
                objAquaGaugeTemperature4.BackColor = Color.Transparent;
                objAquaGaugeTemperature4.Size = new Size(163, 163);
                objAquaGaugeTemperature4.Value = 0;
                objAquaGaugeTemperature4.ThresholdPercent = 0;
                objAquaGaugeTemperature4.Width = 250;
                objAquaGaugeTemperature4.Height = 250;
                objAquaGaugeTemperature4.Value = 0;
                objAquaGaugeTemperature4.Update();
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// Binds a UDP socket to local port g_i32Port and stores it in g_objUDP. If the constructor
        /// throws, for example because the port is already in use, the method writes the message to
        /// debug output and returns false. g_objUDP then stays null, and no temperature is
        /// broadcast.
        /// </summary>
        private bool m_bUDPStart()
        {
            try
            {
                g_objUDP = new System.Net.Sockets.UdpClient(g_i32Port);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return false;
            }
            return true;
        }
    }
}

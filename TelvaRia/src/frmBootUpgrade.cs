/*
 * Streams a file to a device over a serial port as a chain of one-byte-reply steps, and shows
 * progress on a round gauge. When the form is shown, m_vUpdateStart sets up the port, reads the
 * whole file and sends the first byte. Each step then detaches itself from DataReceived, checks
 * the reply for 0x79, and attaches the next step before it writes the next frame. Any other reply
 * shows a message and closes the form. m_vStep4 to m_vStep7 loop over the file in chunks of at
 * most 252 bytes, sharing Transmit, StartMemAddress, StartInx and i32DataLen. m_vStep8 and
 * m_vStep9 finish the run and close the form.
 */
namespace TelvaRia
{
	using System;
	using System.Windows.Forms;
	using System.IO.Ports;
	using System.IO;
	using System.Drawing;

	public class frmBootUpgrade : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Must be assigned and opened before the form is shown, because m_vUpdateStart writes to
		/// it at once.
		/// </summary>
		public SerialPort spModem;
		/// <summary>
		/// Path of the file to send; m_vUpdateStart reads the whole file in one call.
		/// </summary>
		public string g_strFlilName="";
		byte[] byarrFile;
		/// <summary>
		/// Shared buffer for every frame; the largest frame is 254 bytes: the count byte, 252 data
		/// bytes and the checksum.
		/// </summary>
		byte[] Transmit=new byte[256];
		/// <summary>
		/// Bytes still to send; it drops by 252 per acknowledged chunk, so it goes negative after a
		/// short last chunk, and m_vStep4 treats any value of 0 or less as done.
		/// </summary>
		int	i32DataLen; 
		/// <summary>
		/// Address sent before each chunk; it advances by that chunk's size.
		/// </summary>
		uint StartMemAddress=0x08000000;
		/// <summary>
		/// Index in byarrFile of the next chunk's first byte.
		/// </summary>
		uint StartInx=0;
		byte ACK=0;
		private AquaControls.AquaGauge aquaGauge1;
		public frmBootUpgrade()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the designer's gauge settings, such as the dial color; the last Width and
			// Height leave the gauge at 250x250.
			AquaControls.AquaGauge aquaGauge=aquaGauge1;
			aquaGauge.MaxValue = 100;
			aquaGauge.MinValue = 0;
			aquaGauge.DialText = "Initializing";
			aquaGauge.NoOfDivisions = 10;
			aquaGauge.NoOfSubDivisions = 4;
			aquaGauge.Glossiness = 100;
			aquaGauge.DialColor = Color.Purple;
			aquaGauge.ForeColor = Color.Black;
			aquaGauge.BackColor = Color.Transparent;
			aquaGauge.Size = new Size(163, 163);
			aquaGauge.Value = 0;
			aquaGauge.ThresholdPercent = 0;
			aquaGauge.Width = 250;
			aquaGauge.Height = 250;
			aquaGauge.Update();

		}

		/// <summary>
		/// XOR of the first i32Size bytes, so a size of zero gives 0; for example, 08 00 00 00
		/// gives 08.
		/// </summary>
		byte m_byarCRC(byte[] byarrData, int i32Size)
		{
			byte byCRC=0; 
			for (int i32Inx=0; i32Inx<i32Size; i32Inx++)
				byCRC=((byte)(byCRC^byarrData[i32Inx])); 
			return(byCRC);
		}
		#region Form events handler
		
		private void frmBootUpgrade_Shown(object sender, System.EventArgs e)
		{
			m_vUpdateStart();
		}

		void m_vUpdateStart()
		{				
			spModem.BaudRate=115200;
			spModem.Parity=System.IO.Ports.Parity.Even;
			spModem.DataBits=8;
			
			byarrFile = File.ReadAllBytes(g_strFlilName);
			i32DataLen=byarrFile.Length; 

			Transmit[0]=0x7f;

			// Removing first keeps one handler attached even if the update starts again; removing
			// a handler that isn't attached does nothing.
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep1);
			spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep1);
			// The handler is attached before the write so the reply always finds it; every step
			// keeps this order.
			spModem.Write(Transmit, 0, 1);  
		}

		void m_vStep1(object sender, System.EventArgs e)
		{
			// DataReceived runs on a port thread, and detaching first keeps a later byte from
			// reaching this step again.
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep1);
				
				ACK=(byte)spModem.ReadByte();

				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					// Command frames are one byte followed by its complement: 0x43 XOR 0xbc is
					// 0xff.
					Transmit[0]=0x43;
					Transmit[1]=0xbc;
					spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep2);
					spModem.Write(Transmit, 0, 2);
				}
		}

		void m_vStep2(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep2);

				ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					Transmit[0]=0xff;
					Transmit[1]=0x00;
					spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep3);
					spModem.Write(Transmit, 0, 2);
				}

		}

		void m_vStep9(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep9);

			ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					// Success also closes the form; Invoke is used because this step runs on the
					// port's thread.
					this.Invoke(new MethodInvoker(this.Close));
				}

		}
		void m_vStep8(object sender, System.EventArgs e)
		{		
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep8);
			ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					Transmit[0]=0x08;
					Transmit[1]=0x00;
					Transmit[2]=0x00;
					Transmit[3]=0x00;
					// The last byte is the XOR of the four bytes before it.
					Transmit[4]=0x08;
					spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep9);
					spModem.Write(Transmit, 0, 5);
				}
	
		}
		/// <summary>
		/// Reads no reply: m_vStep3 and m_vStep7 call it directly after their acknowledgement, and
		/// it only chooses the next frame.
		/// </summary>
		void m_vStep4(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep4);

			// A value of 0 or less means every chunk is sent, so the 0x21/0xde frame leads on to
			// m_vStep8.
			if(i32DataLen<=0)
			{

				Transmit[0]=0x21;
				Transmit[1]=0xde;
				spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep8);
				spModem.Write(Transmit, 0, 2);

			}
			else
			{
				Transmit[0]=0x31;
				Transmit[1]=0xce;
				spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep5);
				spModem.Write(Transmit, 0, 2);
			}
		}

		void m_vStep5(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep5);
			ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					// On a little-endian host, index 3 is the high byte, so the address goes out
					// high byte first: 0x08000000 is sent as 08 00 00 00, then checksum 08.
					Transmit[0]=BitConverter.GetBytes(StartMemAddress)[3];
					Transmit[1]=BitConverter.GetBytes(StartMemAddress)[2];
					Transmit[2]=BitConverter.GetBytes(StartMemAddress)[1];
					Transmit[3]=BitConverter.GetBytes(StartMemAddress)[0];
					Transmit[4] =m_byarCRC(Transmit, 4);
					spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep6);
					spModem.Write(Transmit, 0, 5);
				}

		}

		void m_vStep6(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep6);
			ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					// The chunk is 252 bytes while more than 252 remain; otherwise it is the
					// remaining count, which fits in the low byte.
					Transmit[0]=(byte)(i32DataLen>252?252:BitConverter.GetBytes(i32DataLen)[0]);
					//In progress bar 
					// The steps run on the serial port's event thread, so the gauge and the form
					// are changed on their own thread through Invoke.
					this.Invoke((MethodInvoker)delegate
					{
						// Percent already sent, plus one: for a 600-byte file with 348 bytes left,
						// 252*100/600 is 42, so the gauge shows 43.
						aquaGauge1.Value = ((((byarrFile.Length - i32DataLen)*100)/byarrFile.Length) +1);
						aquaGauge1.ThresholdPercent=aquaGauge1.Value; 
					});
					// The frame's first byte holds the count minus one, so 252 bytes are sent as
					// 251.
					Transmit[0]--;
					for(int i=0;i<Transmit[0]+1;i++)
					{
						Transmit[1+i]=byarrFile[StartInx+i];
					}
					// The checksum covers the count byte and the data; for 252 bytes it is taken
					// over Transmit[0..252], stored at Transmit[253], and 254 bytes are written.
					Transmit[Transmit[0]+2]=m_byarCRC(Transmit, (Transmit[0]+2));
					spModem.DataReceived+=new SerialDataReceivedEventHandler(m_vStep7);
					spModem.Write(Transmit, 0, Transmit[0]+3);	
				}

		}

		void m_vStep7(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep7);
			ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					// For a 600-byte file the chunks are 252, 252 and 96 bytes; after the third,
					// i32DataLen is -156 and m_vStep4 ends the loop.
					StartMemAddress+=(uint)(Transmit[0]+1);
					StartInx+=Transmit[0];
					StartInx++;
					i32DataLen-=252;
					m_vStep4(sender, e);
				}

		}

		void m_vStep3(object sender, System.EventArgs e)
		{
			spModem.DataReceived-=new SerialDataReceivedEventHandler(m_vStep3);
			ACK=(byte)spModem.ReadByte();
				if(ACK!=0x79)
				{
					MessageBox.Show ("Try again.", "Caption", MessageBoxButtons.OK);
					this.Invoke(new MethodInvoker(this.Close));
				}
				else
				{
					// The gauge is changed on the form's thread before the chunk loop starts.
					this.Invoke((MethodInvoker)delegate
					{
						aquaGauge1.MaxValue = 100;
						aquaGauge1.DialText = "Updating";
					});
					m_vStep4(sender, e);
				}
			}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on explicit disposal, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.aquaGauge1 = new AquaControls.AquaGauge();
			this.SuspendLayout();
			// 
			// aquaGauge1
			// 
			this.aquaGauge1.BackColor = System.Drawing.Color.Transparent;
			this.aquaGauge1.DialColor = System.Drawing.Color.Lavender;
			this.aquaGauge1.DialText = "";
			this.aquaGauge1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aquaGauge1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.aquaGauge1.Glossiness = 100F;
			this.aquaGauge1.Location = new System.Drawing.Point(0, 0);
			this.aquaGauge1.MaxValue = 100F;
			this.aquaGauge1.MinValue = 0F;
			this.aquaGauge1.Name = "aquaGauge1";
			this.aquaGauge1.RecommendedValue = 0F;
			this.aquaGauge1.Size = new System.Drawing.Size(250, 250);
			this.aquaGauge1.TabIndex = 0;
			this.aquaGauge1.ThresholdPercent = 0F;
			this.aquaGauge1.Value = 0F;
			// 
			// frmBootUpgrade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(253, 251);
			this.Controls.Add(this.aquaGauge1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmBootUpgrade";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmFirmwareUpgrade";
			this.TransparencyKey = System.Drawing.Color.White;
			this.Shown += new System.EventHandler(this.frmBootUpgrade_Shown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

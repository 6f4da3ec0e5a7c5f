// Part of the reader stand-in (see Program.cs): the reader's settings that the other General
// commands set: auto polling, RF field, output interface and output format, the buzzer, the
// commands it runs by itself at start (auto execute), and the data it puts out (Data Transfer).
using System;
using System.Collections.Generic;
using System.Text;

namespace ReaderStandIn
{
    partial class Reader
    {
        private bool m_bAutoPolling = false;
        private bool m_bRFOn = true;
        private bool m_bAutoExecute = false;
        private List<byte[]> m_lstAutoExecute = new List<byte[]>();
        private int m_iBeeps = 0;
        private byte m_byOutputInterface = 0;
        // Output format: bytes before and after the data, 0 hex / 1 decimal, reversed, bytes put out (0 all).
        private byte[] m_byPreamble = new byte[0];
        private byte[] m_byPostamble = new byte[0];
        private byte m_byDataType = 0;
        private bool m_bInvert = false;
        private byte m_byDataSize = 0;

        private void AddGeneral()
        {
            m_dicCommand[0x0008] = (d, r) => SetFlag(d, ref m_bAutoPolling);
            m_dicCommand[0x0009] = (d, r) => { if (d.Length != 1 || d[0] == 0) return PARAMETER_ERROR; m_iBeeps++; return OK; };
            m_dicCommand[0x000A] = Reset;
            m_dicCommand[0x000B] = (d, r) => { if (d.Length != 3) return PARAMETER_ERROR; m_byMachineID = d; return OK; };
            m_dicCommand[0x000C] = (d, r) => { if (d.Length != 1 || d[0] > 2) return PARAMETER_ERROR; m_byOutputInterface = d[0]; return OK; };
            m_dicCommand[0x000D] = (d, r) => SetFlag(d, ref m_bRFOn);
            m_dicCommand[0x000E] = (d, r) => SetFlag(d, ref m_bAutoExecute);
            m_dicCommand[0x000F] = SetAutoExecuteCommand;
            m_dicCommand[0x0010] = (d, r) => { if (d.Length > 4) return OUT_OF_RANGE; m_byPreamble = d; return OK; };
            m_dicCommand[0x0011] = (d, r) => { if (d.Length > 4) return OUT_OF_RANGE; m_byPostamble = d; return OK; };
            m_dicCommand[0x0012] = (d, r) => { if (d.Length != 1 || d[0] > 1) return PARAMETER_ERROR; m_byDataType = d[0]; return OK; };
            m_dicCommand[0x0013] = (d, r) => SetFlag(d, ref m_bInvert);
            m_dicCommand[0x0014] = (d, r) => { if (d.Length != 1) return PARAMETER_ERROR; if (d[0] > 10) return OUT_OF_RANGE; m_byDataSize = d[0]; return OK; };
            m_dicCommand[0x0015] = (d, r) => { m_byPreamble = m_byPostamble = new byte[0]; m_byDataType = m_byDataSize = 0; m_bInvert = false; return OK; };
            m_dicCommand[0x0016] = DataTransfer;
        }

        private byte SetFlag(byte[] byData, ref bool bFlag)
        {
            if (byData.Length != 1 || byData[0] > 1) return PARAMETER_ERROR;
            bFlag = byData[0] == 1;
            return OK;
        }

        /// <summary>
        /// A restart: the LEDs take their start state, the start beep sounds if set, and with auto
        /// execute on the stored commands run (their answers go nowhere).
        /// </summary>
        private byte Reset(byte[] byData, List<byte> lstReply)
        {
            m_bLEDAtStart.CopyTo(m_bLED, 0);
            if (m_bBeepAtStart) m_iBeeps++;
            if (m_bAutoExecute) foreach (byte[] byFrame in m_lstAutoExecute) Answer(byFrame);
            return OK;
        }

        /// <summary>
        /// The data is whole command frames one after another; a frame cut short is refused and
        /// the stored list stays. No frames empty the list.
        /// </summary>
        private byte SetAutoExecuteCommand(byte[] byData, List<byte> lstReply)
        {
            List<byte> lstData = new List<byte>(byData);
            List<byte[]> lstFrames = new List<byte[]>();
            byte[] byFrame;
            while ((byFrame = Frame.Take(lstData)) != null) lstFrames.Add(byFrame);
            if (lstData.Count != 0) return PARAMETER_ERROR;
            m_lstAutoExecute = lstFrames;
            return OK;
        }

        /// <summary>
        /// Puts the data out as a card's data in the output format and answers with what went out:
        /// preamble, the (reversed, cut) bytes as hex digits or one decimal number, postamble.
        /// </summary>
        private byte DataTransfer(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length == 0 || byData.Length > 10) return OUT_OF_RANGE;
            if (m_bInvert) Array.Reverse(byData);
            if (m_byDataSize != 0 && m_byDataSize < byData.Length) Array.Resize(ref byData, m_byDataSize);
            decimal dValue = 0;
            foreach (byte b in byData) dValue = dValue * 256 + b;
            lstReply.AddRange(m_byPreamble);
            lstReply.AddRange(Encoding.ASCII.GetBytes(m_byDataType == 0 ? BitConverter.ToString(byData).Replace("-", "") : dValue.ToString()));
            lstReply.AddRange(m_byPostamble);
            return OK;
        }
    }
}

// Part of the reader stand-in (see Program.cs): the reader's own state and its General commands.
using System;
using System.Collections.Generic;
using System.Text;

namespace ReaderStandIn
{
    delegate byte Command(byte[] byData, List<byte> lstReply);

    partial class Reader
    {
        // Reply status bytes, as the SDK's READER_COMMAND_ERROR names them.
        public const byte OK = 0x01, CHECKSUM_ERROR = 0x02, UNKNOWN_COMMAND = 0x03, PARAMETER_ERROR = 0x04,
            NO_CARD = 0x05, AUTHENTICATION_FAIL = 0x06, OUT_OF_RANGE = 0x07, CARD_ERROR = 0x08, DESFIRE_ERROR = 0x15;

        // Each command by category (high byte) and command code (low byte), as the SDK's table.
        private Dictionary<int, Command> m_dicCommand = new Dictionary<int, Command>();

        private byte[] m_byMachineID = { 0x00, 0x00, 0x01 };
        private byte m_byProtocol = 0;
        private bool[] m_bLED = new bool[2];
        private bool[] m_bLEDAtStart = new bool[2];
        private bool m_bBeepAtStart = true;
        private int m_iBaudrate = 19200;

        public Reader()
        {
            m_dicCommand[0x0001] = GetFirmwareVersion;
            m_dicCommand[0x0002] = GetMachineID;
            m_dicCommand[0x0003] = SelectProtocol;
            m_dicCommand[0x0004] = (d, r) => SetLED(m_bLED, d);
            m_dicCommand[0x0005] = (d, r) => SetLED(m_bLEDAtStart, d);
            m_dicCommand[0x0006] = InitializeBeep;
            m_dicCommand[0x0007] = Baudrate;
            AddCards();
            AddISO15693();
            AddGeneral();
            AddDesfire();
            AddISO14443A();
            AddISO14443B();
            AddJDL();
            AddInnovision();
        }

        public byte[] Answer(byte[] byFrame)
        {
            List<byte> lstReply = new List<byte>();
            byte[] byData = new byte[byFrame.Length - 6];
            Array.Copy(byFrame, 5, byData, 0, byData.Length);
            Command fnCommand;
            byte byStatus;
            int iCode = (byFrame[3] << 8) | byFrame[4];
            if (Frame.Checksum(byFrame) != byFrame[byFrame.Length - 1]) byStatus = CHECKSUM_ERROR;
            else if (!m_dicCommand.TryGetValue(iCode, out fnCommand)) byStatus = UNKNOWN_COMMAND;
            // With the RF field off no card answers; the General commands, the contact card and
            // the reader's own MRZ reading (ePassport Get MRZ) do not need it.
            else if (!m_bRFOn && byFrame[3] != 0x00 && byFrame[3] != 0x04 && iCode != 0x0A01) byStatus = NO_CARD;
            else byStatus = fnCommand(byData, lstReply);
            if (byStatus != OK && byStatus != DESFIRE_ERROR) lstReply.Clear();
            return Frame.Reply(byFrame[3], byFrame[4], byStatus, lstReply.ToArray());
        }

        private byte GetFirmwareVersion(byte[] byData, List<byte> lstReply)
        {
            lstReply.AddRange(Encoding.ASCII.GetBytes("Reader stand-in V1.00"));
            return OK;
        }

        private byte GetMachineID(byte[] byData, List<byte> lstReply)
        {
            lstReply.AddRange(m_byMachineID);
            return OK;
        }

        private byte SelectProtocol(byte[] byData, List<byte> lstReply)
        {
            // ISO14443A, ISO14443B, ISO15693, PicoTag ISO14443B, PicoTag ISO15693, Felica.
            if (byData.Length != 1 || byData[0] > 5) return PARAMETER_ERROR;
            m_byProtocol = byData[0];
            return OK;
        }

        private byte SetLED(bool[] bState, byte[] byData)
        {
            if (byData.Length != 2 || byData[1] > 1) return PARAMETER_ERROR;
            if (byData[0] >= bState.Length) return OUT_OF_RANGE;
            bState[byData[0]] = byData[1] == 1;
            return OK;
        }

        private byte InitializeBeep(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 1 || byData[0] > 1) return PARAMETER_ERROR;
            m_bBeepAtStart = byData[0] == 1;
            return OK;
        }

        private byte Baudrate(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 3) return PARAMETER_ERROR;
            int iBaudrate = (byData[0] << 16) | (byData[1] << 8) | byData[2];
            if (Array.IndexOf(new[] { 9600, 19200, 38400, 57600, 115200 }, iBaudrate) < 0) return PARAMETER_ERROR;
            m_iBaudrate = iBaudrate;
            return OK;
        }
    }
}

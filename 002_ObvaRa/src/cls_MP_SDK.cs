using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ObvaRa
{
    /// <summary>
    /// Status byte 5 of a reader reply.
    /// </summary>
    public enum READER_COMMAND_ERROR : byte
    {
        OK = 0x01,
        ERR02_CHECKSUM_ERROR = 0x02,
        ERR03_UNKNOWN_COMMAND = 0x03,
        ERR04_PARAMETER_ERROR = 0x04,
        ERR05_NO_CARD = 0x05,
        ERR06_AUTHENTICATION_FAIL = 0x06,
        ERR07_OUT_OF_RANGE = 0x07,
        ERR08_CARD_ERROR = 0x08,
        ERR15_DESFIRE_ERROR = 0x15
    }

    /// <summary>
    /// The reader SDK: each command member sends one frame to the reader over the serial port it
    /// is given; a reply frame is put in RxData and announced by DataReceive.
    /// </summary>
    public class cls_MP_SDK
    {
        public enum LED_State { TrunOn, TurnOff }

        public enum InitializeBeep { Enable, Disable }

        public enum CommunicationProtocol { ISO14443A, ISO14443B, ISO15693, PicoTag_ISO14443B, PicoTag_ISO15693, Felica }

        public enum Condition { Disable, Enable }

        public event EventHandler DataReceive;
        public event EventHandler DataSent;

        public byte[] RxData = null;
        public string CommunicationLogs = "";
        public bool RecordCommunicationLog = false;
        // While set, a command member only builds its frame into Package and sends nothing.
        public bool bStopOutput = false;
        // Set by the panels around a chain of commands: its frames stay out of CommunicationLogs.
        public bool LockMessage = false;
        public int PassportType = 0;
        public byte[] Package = null;
        public bool bUSBStates = false;
        public byte[] ISO15693UID = new byte[8];

        // Category (high byte) and command code (low byte) of each command member.
        private static readonly Dictionary<string, ushort> s_dicCommandCode = new Dictionary<string, ushort>
        {
            { "General_GetFirmwareVersion", 0x0001 },
            { "General_GetMachineID", 0x0002 },
            { "General_SelectProtocol", 0x0003 },
            { "General_LED_Control", 0x0004 },
            { "General_LED_Init", 0x0005 },
            { "General_InitializeBeep", 0x0006 },
            { "General_Baudrate", 0x0007 },
            { "ISO14443A_GetUID", 0x0101 },
            { "ISO14443A_RATS", 0x0102 },
            { "ISO14443A_APDU", 0x0105 },
            { "ISO14443A_UltralightEV1_ReadPage", 0x0120 },
            { "ISO14443A_Innovision_GetUID", 0x0160 },
            { "ISO14443A_Innovision_ReadBlock", 0x0161 },
            { "ISO14443A_Innovision_WriteBlock", 0x0162 },
            { "ISO14443B_GetUID", 0x0201 },
            { "ISO14443B_ATTRIB", 0x0202 },
            { "ISO14443B_APDU", 0x0205 },
            { "ISO14443B_JDL_Auth", 0x0210 },
            { "ISO14443B_JDL_Auth2", 0x0211 },
            { "ISO15693_ReadMultiple", 0x0304 },
            { "ISO15693_Write", 0x0305 },
            { "ISO15693_GetBlockSecurityStatus", 0x0306 },
            { "ISO15693_TransmitWithCRC", 0x0310 },
            { "ISO15693_ST_WriteEH", 0x0320 },
            { "ISO7816_GetATR", 0x0401 },
            { "ISO7816_APDU", 0x0402 },
            { "Felica_GetUID", 0x0501 },
            { "Desfire_ChangeKeySettings", 0x0654 },
            { "Desfire_GetFileSetting", 0x06F5 },
            { "Desfire_CreateBackupDataFile", 0x06CB },
            { "Desfire_DeleteApplication", 0x06DA },
            { "Desfire_ReadRecords", 0x06BB }
        };

        private static readonly Dictionary<byte, string> s_dicDesfireError = new Dictionary<byte, string>
        {
            { 0x00, "OPERATION_OK" }, { 0x0C, "NO_CHANGES" }, { 0x0E, "OUT_OF_EEPROM_ERROR" },
            { 0x1C, "ILLEGAL_COMMAND_CODE" }, { 0x1E, "INTEGRITY_ERROR" }, { 0x40, "NO_SUCH_KEY" },
            { 0x7E, "LENGTH_ERROR" }, { 0x9D, "PERMISSION_DENIED" }, { 0x9E, "PARAMETER_ERROR" },
            { 0xA0, "APPLICATION_NOT_FOUND" }, { 0xAE, "AUTHENTICATION_ERROR" }, { 0xAF, "ADDITIONAL_FRAME" },
            { 0xBE, "BOUNDARY_ERROR" }, { 0xCA, "COMMAND_ABORTED" }, { 0xCE, "COUNT_ERROR" },
            { 0xDE, "DUPLICATE_ERROR" }, { 0xF0, "FILE_NOT_FOUND" }
        };

        private SerialPort m_spPort;
        private Timer m_tmrReceive = new Timer();
        private List<byte> m_lstReceived = new List<byte>();

        public cls_MP_SDK(SerialPort spPort)
        {
            m_spPort = spPort;
            // Mono never raises SerialPort.DataReceived, so the port is polled; the timer ticks on
            // the thread that made the SDK, where the panels own their controls.
            m_tmrReceive.Interval = 10;
            m_tmrReceive.Tick += new EventHandler(m_tmrReceive_Tick);
            m_tmrReceive.Start();
        }

        private void m_tmrReceive_Tick(object sender, EventArgs e)
        {
            byte[] byRead;
            int iCount;
            try
            {
                if (!m_spPort.IsOpen || m_spPort.BytesToRead == 0) return;
                byRead = new byte[m_spPort.BytesToRead];
                iCount = m_spPort.Read(byRead, 0, byRead.Length);
            }
            catch (IOException)
            {
                // The device went away while the port is open; nothing can be read.
                return;
            }
            for (int i = 0; i < iCount; i++) m_lstReceived.Add(byRead[i]);

            while (true)
            {
                // Bytes before a start byte are dropped. A frame is removed from the buffer before
                // DataReceive runs, so a tick inside a handler's dialog finds only the rest.
                int iStart = m_lstReceived.IndexOf(0xAE);
                m_lstReceived.RemoveRange(0, iStart < 0 ? m_lstReceived.Count : iStart);
                if (m_lstReceived.Count < 3) return;
                int iFrameLength = ((m_lstReceived[1] << 8) | m_lstReceived[2]) + 4;
                if (m_lstReceived.Count < iFrameLength) return;
                byte[] byFrame = m_lstReceived.GetRange(0, iFrameLength).ToArray();
                m_lstReceived.RemoveRange(0, iFrameLength);

                byte byCheck = 0;
                for (int i = 1; i < iFrameLength - 1; i++) byCheck ^= byFrame[i];
                if (byCheck != byFrame[iFrameLength - 1]) continue;

                RxData = byFrame;
                AddLog("RX", byFrame);
                if (DataReceive != null) DataReceive(this, EventArgs.Empty);
            }
        }

        private void AddLog(string strDirection, byte[] byFrame)
        {
            if (!RecordCommunicationLog || LockMessage) return;
            CommunicationLogs += DateTime.Now.ToString("HH:mm:ss.fff") + " " + strDirection + ": " + ByteArrayToHexString(byFrame) + Environment.NewLine;
        }

        /// <summary>
        /// Builds the frame of the calling command member into Package and, unless bStopOutput is
        /// set, writes it to the port.
        /// </summary>
        private void Send(byte[] byData, [CallerMemberName] string strCommand = "")
        {
            cls_Frame objFrame = new cls_Frame();
            objFrame.byCMD_Category = (byte)(s_dicCommandCode[strCommand] >> 8);
            objFrame.byCMD = (byte)s_dicCommandCode[strCommand];
            Package = objFrame.GetFrame(byData);
            if (bStopOutput || !m_spPort.IsOpen) return;
            m_spPort.Write(Package, 0, Package.Length);
            AddLog("TX", Package);
            if (DataSent != null) DataSent(this, EventArgs.Empty);
        }

        public string GetReaderErrorName(byte byStatus)
        {
            if (!Enum.IsDefined(typeof(READER_COMMAND_ERROR), byStatus)) return "(UNKNOWN_ERROR)";
            string strName = ((READER_COMMAND_ERROR)byStatus).ToString();
            return "(" + strName.Substring(strName.IndexOf('_') + 1) + ")";
        }

        public string GetDesfireErrorName(byte byCode)
        {
            string strName;
            return "(" + (s_dicDesfireError.TryGetValue(byCode, out strName) ? strName : "UNKNOWN_ERROR") + ")";
        }

        public string ByteArrayToHexString(byte[] byData)
        {
            return BitConverter.ToString(byData).Replace('-', ' ');
        }

        public void General_LED_Control(uint uiLED, LED_State eState) { Send(new byte[] { (byte)uiLED, (byte)(eState == LED_State.TrunOn ? 1 : 0) }); }
        public void General_LED_Init(uint uiLED, LED_State eState) { Send(new byte[] { (byte)uiLED, (byte)(eState == LED_State.TrunOn ? 1 : 0) }); }
        public void General_InitializeBeep(InitializeBeep eState) { Send(new byte[] { (byte)(eState == InitializeBeep.Enable ? 1 : 0) }); }
        public void General_SelectProtocol(CommunicationProtocol eProtocol) { Send(new byte[] { (byte)eProtocol }); }
        public void General_Baudrate(int iBaudrate) { Send(new byte[] { (byte)(iBaudrate >> 16), (byte)(iBaudrate >> 8), (byte)iBaudrate }); }
        public void General_GetMachineID() { Send(null); }
        public void General_GetFirmwareVersion() { Send(null); }

        public void ISO14443A_GetUID() { Send(null); }
        public void ISO14443A_RATS() { Send(null); }
        public void ISO14443A_APDU(byte[] byAPDU) { Send(byAPDU); }
        public void ISO14443A_UltralightEV1_ReadPage(uint uiPage) { Send(new byte[] { (byte)uiPage }); }
        public void ISO14443A_Innovision_GetUID() { Send(null); }
        public void ISO14443A_Innovision_ReadBlock(uint uiBlock) { Send(new byte[] { (byte)uiBlock }); }
        public void ISO14443A_Innovision_WriteBlock(uint uiBlock, byte[] byData)
        {
            byte[] byCommand = new byte[1 + byData.Length];
            byCommand[0] = (byte)uiBlock;
            byData.CopyTo(byCommand, 1);
            Send(byCommand);
        }

        public void ISO14443B_GetUID() { Send(null); }
        public void ISO14443B_ATTRIB() { Send(null); }
        public void ISO14443B_APDU(byte[] byAPDU) { Send(byAPDU); }
        public void ISO14443B_JDL_Auth(byte[] byPIN) { Send(byPIN); }
        public void ISO14443B_JDL_Auth2(byte[] byPIN) { Send(byPIN); }

        public void ISO7816_GetATR() { Send(null); }
        public void ISO7816_APDU(byte[] byAPDU) { Send(byAPDU); }

        public void ISO15693_GetBlockSecurityStatus(uint uiBlock) { Send(new byte[] { (byte)uiBlock }); }
        public void ISO15693_ReadMultiple(uint uiBlock, uint uiCount) { Send(new byte[] { (byte)uiBlock, (byte)uiCount }); }
        public void ISO15693_Write(uint uiBlock, byte[] byData)
        {
            byte[] byCommand = new byte[1 + byData.Length];
            byCommand[0] = (byte)uiBlock;
            byData.CopyTo(byCommand, 1);
            Send(byCommand);
        }
        public void ISO15693_ST_WriteEH(int iValue) { Send(new byte[] { (byte)iValue }); }
        public void ISO15693_TransmitWithCRC(byte[] byData) { Send(byData); }

        public void Felica_GetUID(byte[] bySystemCode, byte byTimeSlot)
        {
            Send(new byte[] { bySystemCode[0], bySystemCode[1], byTimeSlot });
        }

        // The Desfire members pack their arguments as the card's own commands do: the key
        // settings byte, access-right nibbles, sizes and offsets in 3 bytes, low byte first.
        public void Desfire_ChangeKeySettings(int iChangeKeyAccess, Condition eCondition1, Condition eCondition2, Condition eCondition3, Condition eCondition4)
        {
            Send(new byte[] { (byte)((iChangeKeyAccess << 4) | ((int)eCondition1 << 3) | ((int)eCondition2 << 2) | ((int)eCondition3 << 1) | (int)eCondition4) });
        }
        public void Desfire_CreateBackupDataFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iFileSize)
        {
            Send(new byte[] { (byte)iFileNo, 0x00, (byte)((iReadWriteAccess << 4) | iChangeAccess), (byte)((iReadAccess << 4) | iWriteAccess), (byte)iFileSize, (byte)(iFileSize >> 8), (byte)(iFileSize >> 16) });
        }
        public void Desfire_DeleteApplication(byte[] byAID) { Send(byAID); }
        public void Desfire_GetFileSetting(int iFileNo) { Send(new byte[] { (byte)iFileNo }); }
        public void Desfire_ReadRecords(int iFileNo, int iOffset, int iRecords)
        {
            Send(new byte[] { (byte)iFileNo, (byte)iOffset, (byte)(iOffset >> 8), (byte)(iOffset >> 16), (byte)iRecords, (byte)(iRecords >> 8), (byte)(iRecords >> 16) });
        }

        public void EPassport_GetMRZ() { }
        public void EPassport_ChallengeTypeA() { }
        public void EPassport_ChallengeTypeB() { }
        public byte[] EPassport_Authenticate1(string strChallenge, string strMRZ) { return new byte[0]; }
        public void EPassport_Authenticate2(byte[] byResponse) { }
        public byte[] SelectFile(string strFileID) { return new byte[0]; }
        public byte[] ReadData1() { return new byte[0]; }
        public byte[] AnalyzeRead1(byte[] byResponse) { return new byte[0]; }
        public byte[] AnalyzeRead2(byte[] byResponse) { return new byte[0]; }
        public void IncreaseSSCWith1() { }

        public bool ConnectToDeviceByUSB() { return false; }
        public void DisconnectToDeviceByUSB() { }
        public void Disconnect() { }

        public void StopUartReceiveEvent()
        {
            m_tmrReceive.Stop();
        }

        public void StartUartReceiveEvent()
        {
            m_lstReceived.Clear();
            m_tmrReceive.Start();
        }
    }
}

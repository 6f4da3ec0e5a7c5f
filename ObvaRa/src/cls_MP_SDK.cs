using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using HidSharp;
using HidSharp.Reports;
using Timer = System.Windows.Forms.Timer;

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
    /// is given, or over the USB HID link while one is open; a reply frame is put in RxData and
    /// announced by DataReceive.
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
            { "Firmware_UpgradeBlock", 0x00FE },
            { "General_AutoPolling", 0x0008 },
            { "General_Buzzer", 0x0009 },
            { "General_Reset", 0x000A },
            { "General_SetMachineID", 0x000B },
            { "General_OutputInterface", 0x000C },
            { "General_RFPower", 0x000D },
            { "General_AutoExecute", 0x000E },
            { "General_SetAutoExecuteCommand", 0x000F },
            { "General_CF_Preamble", 0x0010 },
            { "General_CF_Postamble", 0x0011 },
            { "General_CF_DataType", 0x0012 },
            { "General_CF_DataInvert", 0x0013 },
            { "General_CF_DataSize", 0x0014 },
            { "General_CF_Default", 0x0015 },
            { "General_DataTransfer", 0x0016 },
            { "ISO14443A_GetUID", 0x0101 },
            { "ISO14443A_RATS", 0x0102 },
            { "ISO14443A_APDU", 0x0105 },
            { "ISO14443A_UltralightEV1_ReadPage", 0x0120 },
            { "ISO14443A_Halt", 0x0103 },
            { "ISO14443A_Deselect", 0x0104 },
            { "ISO14443A_Mifare_ReadBlock", 0x0110 },
            { "ISO14443A_Mifare_WriteBlock", 0x0111 },
            { "ISO14443A_Mifare_Increase", 0x0112 },
            { "ISO14443A_Mifare_Decrease", 0x0113 },
            { "ISO14443A_MifarePlus_Test", 0x0118 },
            { "ISO14443A_Ultralight_ReadPage", 0x0121 },
            { "ISO14443A_Ultralight_WritePage", 0x0122 },
            { "ISO14443A_UltralightC_ReadPage", 0x0123 },
            { "ISO14443A_UltralightC_WritePage", 0x0124 },
            { "ISO14443A_UltralightC_Authenticate", 0x0125 },
            { "ISO14443A_UltralightEV1_WritePage", 0x0126 },
            { "ISO14443A_UltralightEV1_Authenticate", 0x0127 },
            { "ISO14443A_NTag_ReadPage", 0x0128 },
            { "ISO14443A_NTag_WritePage", 0x0129 },
            { "ISO14443A_Innovision_GetUID", 0x0160 },
            { "ISO14443A_Innovision_ReadBlock", 0x0161 },
            { "ISO14443A_Innovision_WriteBlock", 0x0162 },
            { "ISO14443B_GetUID", 0x0201 },
            { "ISO14443B_ATTRIB", 0x0202 },
            { "ISO14443B_APDU", 0x0205 },
            { "ISO14443B_JDL_Auth", 0x0210 },
            { "ISO14443B_JDL_Auth2", 0x0211 },
            { "ISO15693_GetUID", 0x0301 },
            { "ISO15693_StayQuiet", 0x0302 },
            { "ISO15693_Read", 0x0303 },
            { "ISO14443B_Deselect", 0x0204 },
            { "ISO14443B_JDL_ReadData", 0x0212 },
            { "ISO14443B_JDL_ReadPhoto", 0x0213 },
            { "ISO14443B_Cepas_GetUID", 0x0220 },
            { "ISO14443B_Cepas_GetInfo", 0x0221 },
            { "ISO14443B_Cepas_ReadTransactionRecord", 0x0222 },
            { "ISO14443B_SRI_GetUID", 0x0230 },
            { "ISO14443B_SRI_ReadBlock", 0x0231 },
            { "ISO14443B_SRI_WriteBlock", 0x0232 },
            { "ISO15693_ReadMultiple", 0x0304 },
            { "ISO15693_Write", 0x0305 },
            { "ISO15693_GetBlockSecurityStatus", 0x0306 },
            { "ISO15693_Lock", 0x0307 },
            { "ISO15693_TransmitWithCRC", 0x0310 },
            { "ISO15693_ST_WriteEH", 0x0320 },
            { "ISO7816_GetATR", 0x0401 },
            { "ISO7816_APDU", 0x0402 },
            { "Felica_GetUID", 0x0501 },
            { "PicoTag_GetUID", 0x0701 },
            { "Desfire_ChangeKeySettings", 0x0654 },
            { "Desfire_GetFileSetting", 0x06F5 },
            { "Desfire_CreateBackupDataFile", 0x06CB },
            { "Desfire_DeleteApplication", 0x06DA },
            { "Desfire_Authenticate", 0x060A },
            { "Desfire_ChangeKey", 0x06C4 },
            { "Desfire_ChangeMasterKey", 0x06C4 },
            { "Desfire_GetKeyVersion", 0x0664 },
            { "Desfire_SelectApplication", 0x065A },
            { "Desfire_CreateApplication", 0x06CA },
            { "Desfire_GetApplicationIDs", 0x066A },
            { "Desfire_FreeMemory", 0x066E },
            { "Desfire_GetKeySettings", 0x0645 },
            { "Desfire_FormatPICC", 0x06FC },
            { "Desfire_GetVersion", 0x0660 },
            { "Desfire_ReadRecords", 0x06BB },
            { "Desfire_GetFileIDs", 0x066F },
            { "Desfire_ChangeFileSettings", 0x065F },
            { "Desfire_CreateStandardDataFile", 0x06CD },
            { "Desfire_CreateValueFile", 0x06CC },
            { "Desfire_CreateLinearRecordFile", 0x06C1 },
            { "Desfire_CreateCyclicRecordFile", 0x06C0 },
            { "Desfire_DeleteFile", 0x06DF },
            { "Desfire_ReadData", 0x06BD },
            { "Desfire_WriteData", 0x063D },
            { "Desfire_GetValue", 0x066C },
            { "Desfire_Credit", 0x060C },
            { "Desfire_Debit", 0x06DC },
            { "Desfire_LimitedCredit", 0x061C },
            { "Desfire_WriteRecord", 0x063B },
            { "Desfire_ClearRecordFile", 0x06EB },
            { "Desfire_CommitTransaction", 0x06C7 },
            { "Desfire_AbortTransaction", 0x06A7 },
            { "EPassport_GetMRZ", 0x0A01 },
            { "EPassport_ChallengeTypeA", 0x0A02 },
            { "EPassport_ChallengeTypeB", 0x0A03 }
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
        private HidStream m_objUSBStream;
        // Filled by the USB read thread with the bytes of each input report, emptied by the timer.
        private List<byte> m_lstUSBReceived = new List<byte>();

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
            int iUSBCount;
            // Bytes from the USB link go through the same frame assembly as the serial ones.
            lock (m_lstUSBReceived)
            {
                iUSBCount = m_lstUSBReceived.Count;
                m_lstReceived.AddRange(m_lstUSBReceived);
                m_lstUSBReceived.Clear();
            }
            try
            {
                if ((!m_spPort.IsOpen || m_spPort.BytesToRead == 0) && iUSBCount == 0) return;
                if (m_spPort.IsOpen && m_spPort.BytesToRead > 0)
                {
                    byRead = new byte[m_spPort.BytesToRead];
                    iCount = m_spPort.Read(byRead, 0, byRead.Length);
                    for (int i = 0; i < iCount; i++) m_lstReceived.Add(byRead[i]);
                }
            }
            catch (IOException)
            {
                // The device went away while the port is open; nothing can be read.
                return;
            }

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
            if (bStopOutput) return;
            if (bUSBStates) WriteUSB(Package);
            else if (m_spPort.IsOpen) m_spPort.Write(Package, 0, Package.Length);
            else return;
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
        // One block of a firmware file sent over USB: its number (wrapping after 0xFF) and data.
        public void Firmware_UpgradeBlock(int iBlock, byte[] byData)
        {
            byte[] byCommand = new byte[1 + byData.Length];
            byCommand[0] = (byte)iBlock;
            byData.CopyTo(byCommand, 1);
            Send(byCommand);
        }
        public void General_AutoPolling(Condition eState) { Send(new byte[] { (byte)(eState == Condition.Enable ? 1 : 0) }); }
        public void General_Buzzer(int iTime) { Send(new byte[] { (byte)iTime }); }
        public void General_Reset() { Send(null); }
        public void General_SetMachineID(byte[] byID) { Send(byID); }
        public void General_OutputInterface(int iInterface) { Send(new byte[] { (byte)iInterface }); }
        public void General_RFPower(Condition eState) { Send(new byte[] { (byte)(eState == Condition.Enable ? 1 : 0) }); }
        public void General_AutoExecute(Condition eState) { Send(new byte[] { (byte)(eState == Condition.Enable ? 1 : 0) }); }
        // The frames of the commands the reader runs by itself, one after another.
        public void General_SetAutoExecuteCommand(byte[] byFrames) { Send(byFrames); }
        public void General_CF_Preamble(byte[] byData) { Send(byData); }
        public void General_CF_Postamble(byte[] byData) { Send(byData); }
        public void General_CF_DataType(int iType) { Send(new byte[] { (byte)iType }); }
        public void General_CF_DataInvert(Condition eState) { Send(new byte[] { (byte)(eState == Condition.Enable ? 1 : 0) }); }
        public void General_CF_DataSize(int iSize) { Send(new byte[] { (byte)iSize }); }
        public void General_CF_Default() { Send(null); }
        public void General_DataTransfer(byte[] byData) { Send(byData); }

        public void ISO14443A_GetUID() { Send(null); }
        public void ISO14443A_RATS() { Send(null); }
        public void ISO14443A_APDU(byte[] byAPDU) { Send(byAPDU); }
        public void ISO14443A_UltralightEV1_ReadPage(uint uiPage) { Send(new byte[] { (byte)(uiPage >> 8), (byte)uiPage }); }
        public void ISO14443A_Halt() { Send(null); }
        public void ISO14443A_Deselect() { Send(null); }
        // The Mifare members send the block, the key type (0 = key A, 1 = key B), the key and
        // then the block's data or the value (4 bytes, low byte first).
        public void ISO14443A_Mifare_ReadBlock(uint uiBlock, int iKeyType, byte[] byKey) { Send(MifareData(uiBlock, iKeyType, byKey, new byte[0])); }
        public void ISO14443A_Mifare_WriteBlock(uint uiBlock, int iKeyType, byte[] byKey, byte[] byData) { Send(MifareData(uiBlock, iKeyType, byKey, byData)); }
        public void ISO14443A_Mifare_Increase(uint uiBlock, int iKeyType, byte[] byKey, int iValue) { Send(MifareData(uiBlock, iKeyType, byKey, BitConverter.GetBytes(iValue))); }
        public void ISO14443A_Mifare_Decrease(uint uiBlock, int iKeyType, byte[] byKey, int iValue) { Send(MifareData(uiBlock, iKeyType, byKey, BitConverter.GetBytes(iValue))); }
        public void ISO14443A_MifarePlus_Test(uint uiBlock, int iKeyType, byte[] byAESKey) { Send(MifareData(uiBlock, iKeyType, byAESKey, new byte[0])); }
        public void ISO14443A_Ultralight_ReadPage(uint uiPage) { Send(new byte[] { (byte)uiPage }); }
        public void ISO14443A_Ultralight_WritePage(uint uiPage, byte[] byData) { Send(PageData(uiPage, byData)); }
        public void ISO14443A_UltralightC_ReadPage(uint uiPage) { Send(new byte[] { (byte)uiPage }); }
        public void ISO14443A_UltralightC_WritePage(uint uiPage, byte[] byData) { Send(PageData(uiPage, byData)); }
        public void ISO14443A_UltralightC_Authenticate(byte[] by3DESKey) { Send(by3DESKey); }
        public void ISO14443A_UltralightEV1_WritePage(uint uiPage, byte[] byData) { Send(PageData(uiPage, byData)); }
        public void ISO14443A_UltralightEV1_Authenticate(byte[] byPassword) { Send(byPassword); }
        public void ISO14443A_NTag_ReadPage(uint uiPage) { Send(new byte[] { (byte)uiPage }); }
        public void ISO14443A_NTag_WritePage(uint uiPage, byte[] byData) { Send(PageData(uiPage, byData)); }
        public void ISO14443A_Innovision_GetUID() { Send(null); }
        public void ISO14443A_Innovision_ReadBlock(uint uiBlock) { Send(new byte[] { (byte)uiBlock }); }
        public void ISO14443A_Innovision_WriteBlock(uint uiBlock, byte[] byData) { Send(PageData(uiBlock, byData)); }

        private static byte[] MifareData(uint uiBlock, int iKeyType, byte[] byKey, byte[] byData)
        {
            List<byte> lstData = new List<byte> { (byte)uiBlock, (byte)iKeyType };
            lstData.AddRange(byKey);
            lstData.AddRange(byData);
            return lstData.ToArray();
        }

        private static byte[] PageData(uint uiPage, byte[] byData)
        {
            List<byte> lstData = new List<byte> { (byte)uiPage };
            lstData.AddRange(byData);
            return lstData.ToArray();
        }

        public void ISO14443B_GetUID() { Send(null); }
        public void ISO14443B_ATTRIB() { Send(null); }
        public void ISO14443B_APDU(byte[] byAPDU) { Send(byAPDU); }
        public void ISO14443B_JDL_Auth(byte[] byPIN) { Send(byPIN); }
        public void ISO14443B_JDL_Auth2(byte[] byPIN) { Send(byPIN); }
        public void ISO14443B_Deselect() { Send(null); }
        public void ISO14443B_JDL_ReadData() { Send(null); }
        // The photo is longer than one reply: each read gives the bytes from the offset on.
        public void ISO14443B_JDL_ReadPhoto(uint uiOffset) { Send(new byte[] { (byte)(uiOffset >> 8), (byte)uiOffset }); }
        public void ISO14443B_Cepas_GetUID() { Send(null); }
        public void ISO14443B_Cepas_GetInfo() { Send(null); }
        public void ISO14443B_Cepas_ReadTransactionRecord(uint uiRecord) { Send(new byte[] { (byte)uiRecord }); }
        public void ISO14443B_SRI_GetUID() { Send(null); }
        public void ISO14443B_SRI_ReadBlock(uint uiBlock) { Send(new byte[] { (byte)uiBlock }); }
        public void ISO14443B_SRI_WriteBlock(uint uiBlock, byte[] byData)
        {
            byte[] byCommand = new byte[1 + byData.Length];
            byCommand[0] = (byte)uiBlock;
            byData.CopyTo(byCommand, 1);
            Send(byCommand);
        }

        public void ISO7816_GetATR() { Send(null); }
        public void ISO7816_APDU(byte[] byAPDU) { Send(byAPDU); }

        // The ISO15693 members send the block number in 2 bytes, high byte first: the panels go up
        // to block 1024.
        public void ISO15693_GetBlockSecurityStatus(uint uiBlock) { Send(new byte[] { (byte)(uiBlock >> 8), (byte)uiBlock }); }
        public void ISO15693_ReadMultiple(uint uiBlock, uint uiCount) { Send(new byte[] { (byte)(uiBlock >> 8), (byte)uiBlock, (byte)uiCount }); }
        public void ISO15693_Write(uint uiBlock, byte[] byData)
        {
            byte[] byCommand = new byte[2 + byData.Length];
            byCommand[0] = (byte)(uiBlock >> 8);
            byCommand[1] = (byte)uiBlock;
            byData.CopyTo(byCommand, 2);
            Send(byCommand);
        }
        public void ISO15693_ST_WriteEH(int iValue) { Send(new byte[] { (byte)iValue }); }
        public void ISO15693_TransmitWithCRC(byte[] byData) { Send(byData); }
        public void ISO15693_GetUID() { Send(null); }
        public void ISO15693_StayQuiet() { Send(null); }
        public void ISO15693_Read(uint uiBlock) { Send(new byte[] { (byte)(uiBlock >> 8), (byte)uiBlock }); }
        public void ISO15693_Lock(uint uiBlock) { Send(new byte[] { (byte)(uiBlock >> 8), (byte)uiBlock }); }

        public void Felica_GetUID(byte[] bySystemCode, byte byTimeSlot)
        {
            Send(new byte[] { bySystemCode[0], bySystemCode[1], byTimeSlot });
        }

        public void PicoTag_GetUID() { Send(null); }

        // The Desfire members pack their arguments as the card's own commands do: the key
        // settings byte, access-right nibbles, sizes and offsets in 3 bytes, low byte first.
        public void Desfire_ChangeKeySettings(int iChangeKeyAccess, Condition eCondition1, Condition eCondition2, Condition eCondition3, Condition eCondition4)
        {
            Send(new byte[] { (byte)((iChangeKeyAccess << 4) | ((int)eCondition1 << 3) | ((int)eCondition2 << 2) | ((int)eCondition3 << 1) | (int)eCondition4) });
        }
        public void Desfire_CreateBackupDataFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iFileSize)
        {
            Send(DesfireFileSettings(iFileNo, 0, iReadAccess, iWriteAccess, iReadWriteAccess, iChangeAccess, Bytes3(iFileSize)));
        }
        public void Desfire_CreateStandardDataFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iFileSize, int iMode)
        {
            Send(DesfireFileSettings(iFileNo, iMode, iReadAccess, iWriteAccess, iReadWriteAccess, iChangeAccess, Bytes3(iFileSize)));
        }
        public void Desfire_CreateValueFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iLowerLimit, int iUpperLimit, int iValue, bool bLimitedCredit)
        {
            Send(DesfireFileSettings(iFileNo, 0, iReadAccess, iWriteAccess, iReadWriteAccess, iChangeAccess, BitConverter.GetBytes(iLowerLimit),
                BitConverter.GetBytes(iUpperLimit), BitConverter.GetBytes(iValue), new byte[] { (byte)(bLimitedCredit ? 1 : 0) }));
        }
        public void Desfire_CreateLinearRecordFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iRecordSize, int iMaxRecords)
        {
            Send(DesfireFileSettings(iFileNo, 0, iReadAccess, iWriteAccess, iReadWriteAccess, iChangeAccess, Bytes3(iRecordSize), Bytes3(iMaxRecords)));
        }
        public void Desfire_CreateCyclicRecordFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iRecordSize, int iMaxRecords)
        {
            Send(DesfireFileSettings(iFileNo, 0, iReadAccess, iWriteAccess, iReadWriteAccess, iChangeAccess, Bytes3(iRecordSize), Bytes3(iMaxRecords)));
        }
        public void Desfire_ChangeFileSettings(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iMode)
        {
            Send(DesfireFileSettings(iFileNo, iMode, iReadAccess, iWriteAccess, iReadWriteAccess, iChangeAccess));
        }
        public void Desfire_GetFileIDs() { Send(null); }
        public void Desfire_DeleteFile(int iFileNo) { Send(new byte[] { (byte)iFileNo }); }
        // Read Data, Read Records, Write Data and Write Record: file number, offset and length in 3 bytes each, then the data.
        public void Desfire_ReadData(int iFileNo, int iOffset, int iLength)
        {
            Send(DesfireFileData(iFileNo, iOffset, iLength, new byte[0]));
        }
        public void Desfire_WriteData(int iFileNo, int iOffset, byte[] byData)
        {
            Send(DesfireFileData(iFileNo, iOffset, byData.Length, byData));
        }
        public void Desfire_WriteRecord(int iFileNo, int iOffset, byte[] byData)
        {
            Send(DesfireFileData(iFileNo, iOffset, byData.Length, byData));
        }
        public void Desfire_ClearRecordFile(int iFileNo) { Send(new byte[] { (byte)iFileNo }); }
        // Values and amounts are 4 bytes, low byte first.
        public void Desfire_GetValue(int iFileNo) { Send(new byte[] { (byte)iFileNo }); }
        public void Desfire_Credit(int iFileNo, int iAmount) { Send(DesfireAmount(iFileNo, iAmount)); }
        public void Desfire_Debit(int iFileNo, int iAmount) { Send(DesfireAmount(iFileNo, iAmount)); }
        public void Desfire_LimitedCredit(int iFileNo, int iAmount) { Send(DesfireAmount(iFileNo, iAmount)); }
        public void Desfire_CommitTransaction() { Send(null); }
        public void Desfire_AbortTransaction() { Send(null); }
        public void Desfire_DeleteApplication(byte[] byAID) { Send(byAID); }
        public void Desfire_GetFileSetting(int iFileNo) { Send(new byte[] { (byte)iFileNo }); }
        public void Desfire_ReadRecords(int iFileNo, int iOffset, int iRecords)
        {
            Send(DesfireFileData(iFileNo, iOffset, iRecords, new byte[0]));
        }
        // Keys are 16 bytes. Change Master Key is the card's Change Key of key 0, the key the
        // session is authenticated with, so it needs no old key.
        public void Desfire_Authenticate(int iKeyNo, byte[] byKey)
        {
            List<byte> lstData = new List<byte> { (byte)iKeyNo };
            lstData.AddRange(byKey);
            Send(lstData.ToArray());
        }
        public void Desfire_ChangeKey(int iKeyNo, byte[] byNewKey, int iKeyVersion, byte[] byOldKey)
        {
            List<byte> lstData = new List<byte> { (byte)iKeyNo };
            lstData.AddRange(byNewKey);
            lstData.Add((byte)iKeyVersion);
            lstData.AddRange(byOldKey);
            Send(lstData.ToArray());
        }
        public void Desfire_ChangeMasterKey(byte[] byNewKey, int iKeyVersion)
        {
            List<byte> lstData = new List<byte> { 0x00 };
            lstData.AddRange(byNewKey);
            lstData.Add((byte)iKeyVersion);
            Send(lstData.ToArray());
        }
        public void Desfire_GetKeyVersion(int iKeyNo) { Send(new byte[] { (byte)iKeyNo }); }
        public void Desfire_SelectApplication(byte[] byAID) { Send(byAID); }
        public void Desfire_CreateApplication(byte[] byAID, int iKeySettings, int iKeyCount)
        {
            Send(new byte[] { byAID[0], byAID[1], byAID[2], (byte)iKeySettings, (byte)iKeyCount });
        }
        public void Desfire_GetApplicationIDs() { Send(null); }
        public void Desfire_FreeMemory() { Send(null); }
        public void Desfire_GetKeySettings() { Send(null); }
        public void Desfire_FormatPICC() { Send(null); }
        public void Desfire_GetVersion() { Send(null); }

        /// <summary>
        /// What Create ... File and Change File Settings start with: the file number, communication
        /// mode and the access rights (read/write and change key, then read and write key), followed
        /// by the file's own parameters.
        /// </summary>
        private static byte[] DesfireFileSettings(int iFileNo, int iMode, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, params byte[][] byParameters)
        {
            List<byte> lstData = new List<byte> { (byte)iFileNo, (byte)iMode, (byte)((iReadWriteAccess << 4) | iChangeAccess), (byte)((iReadAccess << 4) | iWriteAccess) };
            foreach (byte[] byParameter in byParameters) lstData.AddRange(byParameter);
            return lstData.ToArray();
        }

        private static byte[] DesfireAmount(int iFileNo, int iAmount)
        {
            List<byte> lstData = new List<byte> { (byte)iFileNo };
            lstData.AddRange(BitConverter.GetBytes(iAmount));
            return lstData.ToArray();
        }

        private static byte[] DesfireFileData(int iFileNo, int iOffset, int iLength, byte[] byData)
        {
            List<byte> lstData = new List<byte> { (byte)iFileNo };
            lstData.AddRange(Bytes3(iOffset));
            lstData.AddRange(Bytes3(iLength));
            lstData.AddRange(byData);
            return lstData.ToArray();
        }

        private static byte[] Bytes3(int iValue)
        {
            return new byte[] { (byte)iValue, (byte)(iValue >> 8), (byte)(iValue >> 16) };
        }

        // ePassport Basic Access Control (ICAO Doc 9303 part 11): the keys derived from the MRZ
        // information and this side's random numbers, then the session keys and the send sequence
        // counter (SSC); until an authentication succeeds there are none, so no file command is
        // built. m_lstFile gathers the file being read, m_iFileLength is its length in all.
        private byte[] m_byKEnc, m_byKMac, m_byRndIFD, m_byKIFD;
        private byte[] m_byKSEnc, m_byKSMac, m_bySSC;
        private List<byte> m_lstFile = new List<byte>();
        private int m_iFileLength = 0;
        // A reply carries under 252 data bytes, so a protected read asks for 223 bytes at most.
        private const int EPASSPORT_READ_MAX = 0xDF;

        // The reader reads the MRZ lines; the challenge commands activate a type A or B chip,
        // select its passport application and answer the chip's 8-byte challenge.
        public void EPassport_GetMRZ() { Send(null); }
        public void EPassport_ChallengeTypeA() { Send(null); }
        public void EPassport_ChallengeTypeB() { Send(null); }

        /// <summary>
        /// EXTERNAL AUTHENTICATE from the chip's challenge (hex) and the MRZ information (number,
        /// birth and expiry dates with their check digits): RND.IFD, RND.IC and K.IFD encrypted
        /// with K.Enc and MACed with K.MAC.
        /// </summary>
        public byte[] EPassport_Authenticate1(string strChallenge, string strMRZ)
        {
            byte[] byHash = SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(strMRZ));
            byte[] bySeed = EPassportPart(byHash, 0, 16);
            m_byKEnc = EPassportDeriveKey(bySeed, 1);
            m_byKMac = EPassportDeriveKey(bySeed, 2);
            m_byRndIFD = new byte[8];
            m_byKIFD = new byte[16];
            RandomNumberGenerator objRandom = RandomNumberGenerator.Create();
            objRandom.GetBytes(m_byRndIFD);
            objRandom.GetBytes(m_byKIFD);
            byte[] byRndIC = new byte[strChallenge.Length / 2];
            for (int i = 0; i < byRndIC.Length; i++) byRndIC[i] = Convert.ToByte(strChallenge.Substring(i * 2, 2), 16);
            byte[] byE = EPassportCrypt(m_byKEnc, EPassportJoin(m_byRndIFD, byRndIC, m_byKIFD), true);
            return EPassportJoin(new byte[] { 0x00, 0x82, 0x00, 0x00, 0x28 }, byE, EPassportMac(m_byKMac, EPassportPad(byE)), new byte[] { 0x28 });
        }

        /// <summary>
        /// Checks the chip's answer (E.IC, M.IC, status word): its MAC and that it returns RND.IFD;
        /// then the session keys come from K.IFD xor K.IC, and the SSC from the low halves of
        /// RND.IC and RND.IFD. A wrong answer leaves the session as it was.
        /// </summary>
        public void EPassport_Authenticate2(byte[] byResponse)
        {
            if (byResponse.Length < 40 || m_byKMac == null) return;
            byte[] byE = EPassportPart(byResponse, 0, 32);
            if (!EPassportSame(EPassportMac(m_byKMac, EPassportPad(byE)), EPassportPart(byResponse, 32, 8))) return;
            byte[] byR = EPassportCrypt(m_byKEnc, byE, false);
            if (!EPassportSame(EPassportPart(byR, 8, 8), m_byRndIFD)) return;
            byte[] bySeed = new byte[16];
            for (int i = 0; i < 16; i++) bySeed[i] = (byte)(m_byKIFD[i] ^ byR[16 + i]);
            m_byKSEnc = EPassportDeriveKey(bySeed, 1);
            m_byKSMac = EPassportDeriveKey(bySeed, 2);
            m_bySSC = EPassportJoin(EPassportPart(byR, 4, 4), EPassportPart(m_byRndIFD, 4, 4));
        }

        /// <summary>
        /// SELECT of the elementary file 01xx ("1E" is EF.COM, "01" EF.DG1) under secure messaging.
        /// </summary>
        public byte[] SelectFile(string strFileID)
        {
            byte[] byFID = EPassportPad(new byte[] { 0x01, Convert.ToByte(strFileID, 16) });
            byte[] byDO87 = EPassportJoin(new byte[] { 0x87, 0x09, 0x01 }, EPassportCrypt(m_byKSEnc, byFID, true));
            return EPassportProtect(new byte[] { 0x0C, 0xA4, 0x02, 0x0C }, byDO87);
        }

        /// <summary>
        /// READ BINARY of the selected file's first 4 bytes, which hold its tag and length.
        /// </summary>
        public byte[] ReadData1()
        {
            m_lstFile.Clear();
            return EPassportReadBinary(0, 4);
        }

        /// <summary>
        /// Takes the first read's answer and gives the READ BINARY of the rest of the file.
        /// </summary>
        public byte[] AnalyzeRead1(byte[] byResponse)
        {
            byte[] byData = EPassportUnprotect(byResponse);
            if (byData.Length < 4) return new byte[0];
            m_lstFile.AddRange(byData);
            // The length follows the tag in one byte, or in 1 or 2 bytes after 81 or 82.
            if (byData[1] == 0x81) m_iFileLength = 3 + byData[2];
            else if (byData[1] == 0x82) m_iFileLength = 4 + ((byData[2] << 8) | byData[3]);
            else m_iFileLength = 2 + byData[1];
            return ReadData2();
        }

        /// <summary>
        /// READ BINARY of the next part of the file, from what has been read so far.
        /// </summary>
        public byte[] ReadData2()
        {
            return EPassportReadBinary(m_lstFile.Count, Math.Min(m_iFileLength - m_lstFile.Count, EPASSPORT_READ_MAX));
        }

        /// <summary>
        /// Takes a later read's answer and gives the file as read so far, from its first byte.
        /// </summary>
        public byte[] AnalyzeRead2(byte[] byResponse)
        {
            m_lstFile.AddRange(EPassportUnprotect(byResponse));
            return m_lstFile.ToArray();
        }

        /// <summary>
        /// Counts an answer that is not unwrapped (Select File's) in the SSC.
        /// </summary>
        public void IncreaseSSCWith1()
        {
            for (int i = 7; i >= 0; i--)
                if (++m_bySSC[i] != 0) break;
        }

        private byte[] EPassportReadBinary(int iOffset, int iLength)
        {
            return EPassportProtect(new byte[] { 0x0C, 0xB0, (byte)(iOffset >> 8), (byte)iOffset }, new byte[] { 0x97, 0x01, (byte)iLength });
        }

        /// <summary>
        /// A protected command: header, the data object, and DO8E with the MAC over the SSC, the
        /// padded header and the data object.
        /// </summary>
        private byte[] EPassportProtect(byte[] byHeader, byte[] byObject)
        {
            IncreaseSSCWith1();
            byte[] byMac = EPassportMac(m_byKSMac, EPassportPad(EPassportJoin(m_bySSC, EPassportPad(byHeader), byObject)));
            return EPassportJoin(byHeader, new byte[] { (byte)(byObject.Length + 10) }, byObject, new byte[] { 0x8E, 0x08 }, byMac, new byte[] { 0x00 });
        }

        /// <summary>
        /// A protected answer: DO87 (encrypted data), DO99 (status word), DO8E (MAC), status word.
        /// Gives the decrypted data, or nothing when the MAC is wrong.
        /// </summary>
        private byte[] EPassportUnprotect(byte[] byResponse)
        {
            IncreaseSSCWith1();
            int iIndex = 0;
            byte[] byCipher = new byte[0];
            if (byResponse.Length > 2 && byResponse[0] == 0x87)
            {
                int iLength = byResponse[1], iStart = 2;
                if (iLength == 0x81) { iLength = byResponse[2]; iStart = 3; }
                else if (iLength == 0x82) { iLength = (byResponse[2] << 8) | byResponse[3]; iStart = 4; }
                byCipher = EPassportPart(byResponse, iStart + 1, iLength - 1);
                iIndex = iStart + iLength;
            }
            int iMacAt = iIndex + 4;
            if (byResponse.Length < iMacAt + 10 || byResponse[iMacAt] != 0x8E) return new byte[0];
            byte[] byMac = EPassportMac(m_byKSMac, EPassportPad(EPassportJoin(m_bySSC, EPassportPart(byResponse, 0, iMacAt))));
            if (!EPassportSame(byMac, EPassportPart(byResponse, iMacAt + 2, 8))) return new byte[0];
            byte[] byPlain = EPassportCrypt(m_byKSEnc, byCipher, false);
            int iEnd = Array.LastIndexOf(byPlain, (byte)0x80);
            return EPassportPart(byPlain, 0, iEnd < 0 ? byPlain.Length : iEnd);
        }

        private static byte[] EPassportDeriveKey(byte[] bySeed, byte byCounter)
        {
            return EPassportPart(SHA1.Create().ComputeHash(EPassportJoin(bySeed, new byte[] { 0, 0, 0, byCounter })), 0, 16);
        }

        // Two-key 3DES in CBC mode with a zero IV.
        private static byte[] EPassportCrypt(byte[] byKey, byte[] byData, bool bEncrypt)
        {
            TripleDES objDES = TripleDES.Create();
            objDES.Mode = CipherMode.CBC;
            objDES.Padding = PaddingMode.None;
            ICryptoTransform objTransform = bEncrypt ? objDES.CreateEncryptor(byKey, new byte[8]) : objDES.CreateDecryptor(byKey, new byte[8]);
            return objTransform.TransformFinalBlock(byData, 0, byData.Length);
        }

        // Retail MAC (ISO 9797-1 algorithm 3): single DES CBC with the key's first half over the
        // padded data, the last block with 3DES.
        private static byte[] EPassportMac(byte[] byKey, byte[] byData)
        {
            byte[] byChain = new byte[8];
            if (byData.Length > 8)
            {
                DES objDES = DES.Create();
                objDES.Mode = CipherMode.CBC;
                objDES.Padding = PaddingMode.None;
                byte[] byCBC = objDES.CreateEncryptor(EPassportPart(byKey, 0, 8), new byte[8]).TransformFinalBlock(byData, 0, byData.Length - 8);
                byChain = EPassportPart(byCBC, byCBC.Length - 8, 8);
            }
            TripleDES objLast = TripleDES.Create();
            objLast.Mode = CipherMode.CBC;
            objLast.Padding = PaddingMode.None;
            return objLast.CreateEncryptor(byKey, byChain).TransformFinalBlock(byData, byData.Length - 8, 8);
        }

        // Padding method 2: 80, then 00 up to a multiple of 8 bytes.
        private static byte[] EPassportPad(byte[] byData)
        {
            byte[] byPadded = new byte[(byData.Length / 8 + 1) * 8];
            byData.CopyTo(byPadded, 0);
            byPadded[byData.Length] = 0x80;
            return byPadded;
        }

        private static byte[] EPassportPart(byte[] byData, int iStart, int iLength)
        {
            byte[] byPart = new byte[iLength];
            Array.Copy(byData, iStart, byPart, 0, iLength);
            return byPart;
        }

        private static byte[] EPassportJoin(params byte[][] byParts)
        {
            List<byte> lstJoined = new List<byte>();
            foreach (byte[] byPart in byParts) lstJoined.AddRange(byPart);
            return lstJoined.ToArray();
        }

        private static bool EPassportSame(byte[] byA, byte[] byB)
        {
            return Convert.ToBase64String(byA) == Convert.ToBase64String(byB);
        }

        /// <summary>
        /// Opens the first HID device that is the reader: one with a vendor-defined usage page
        /// (0xFF00 and up) and both input and output reports. A link already open is closed first.
        /// </summary>
        public bool ConnectToDeviceByUSB()
        {
            DisconnectToDeviceByUSB();
            foreach (HidDevice objDevice in DeviceList.Local.GetHidDevices())
            {
                if (objDevice.GetMaxInputReportLength() < 2 || objDevice.GetMaxOutputReportLength() < 2) continue;
                bool bVendor = false;
                foreach (DeviceItem objItem in objDevice.GetReportDescriptor().DeviceItems)
                    foreach (uint uiUsage in objItem.Usages.GetAllValues())
                        if ((uiUsage >> 16) >= 0xFF00) bVendor = true;
                HidStream objStream;
                if (!bVendor || !objDevice.TryOpen(out objStream)) continue;

                objStream.ReadTimeout = Timeout.Infinite;
                m_objUSBStream = objStream;
                bUSBStates = true;
                Thread thRead = new Thread(USBRead);
                thRead.IsBackground = true;
                thRead.Start(objStream);
                return true;
            }
            return false;
        }

        // Each input report is a report ID byte and then frame bytes, the last ones padded with
        // zeros, which the frame assembly drops as bytes before a start byte.
        private void USBRead(object objStream)
        {
            HidStream objUSBStream = (HidStream)objStream;
            while (true)
            {
                byte[] byReport;
                try
                {
                    byReport = objUSBStream.Read();
                }
                catch (Exception)
                {
                    // The link was closed or the reader went away.
                    return;
                }
                lock (m_lstUSBReceived)
                {
                    for (int i = 1; i < byReport.Length; i++) m_lstUSBReceived.Add(byReport[i]);
                }
            }
        }

        // A frame goes out in as many output reports as it fills: report ID 0, then the frame's
        // next bytes, the last report padded with zeros.
        private void WriteUSB(byte[] byFrame)
        {
            int iLength = m_objUSBStream.Device.GetMaxOutputReportLength();
            for (int i = 0; i < byFrame.Length; i += iLength - 1)
            {
                byte[] byReport = new byte[iLength];
                Array.Copy(byFrame, i, byReport, 1, Math.Min(iLength - 1, byFrame.Length - i));
                m_objUSBStream.Write(byReport);
            }
        }

        public void DisconnectToDeviceByUSB()
        {
            if (m_objUSBStream != null) m_objUSBStream.Close();
            m_objUSBStream = null;
            bUSBStates = false;
        }

        // The SDK opens no network link, so the link Disconnect finds open is the USB one.
        public void Disconnect()
        {
            DisconnectToDeviceByUSB();
        }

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

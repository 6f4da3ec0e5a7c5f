using System;
using System.IO.Ports;

namespace ObvaRa
{
    /// <summary>
    /// Status byte 5 of a reader reply.
    /// </summary>
    public enum READER_COMMAND_ERROR : byte
    {
        OK = 0x01,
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
        public bool bStopOutput = false;
        public bool LockMessage = false;
        public int PassportType = 0;
        public byte[] Package = null;
        public bool bUSBStates = false;
        public byte[] ISO15693UID = new byte[8];

        private SerialPort m_spPort;

        public cls_MP_SDK(SerialPort spPort)
        {
            m_spPort = spPort;
        }

        public string GetReaderErrorName(byte byStatus) { return ""; }
        public string GetDesfireErrorName(byte byCode) { return ""; }
        public string ByteArrayToHexString(byte[] byData) { return ""; }

        public void General_LED_Control(uint uiLED, LED_State eState) { }
        public void General_LED_Init(uint uiLED, LED_State eState) { }
        public void General_InitializeBeep(InitializeBeep eState) { }
        public void General_SelectProtocol(CommunicationProtocol eProtocol) { }
        public void General_Baudrate(int iBaudrate) { }
        public void General_GetMachineID() { }
        public void General_GetFirmwareVersion() { }

        public void ISO14443A_GetUID() { }
        public void ISO14443A_RATS() { }
        public void ISO14443A_APDU(byte[] byAPDU) { }
        public void ISO14443A_UltralightEV1_ReadPage(uint uiPage) { }

        public void ISO14443B_GetUID() { }
        public void ISO14443B_ATTRIB() { }
        public void ISO14443B_APDU(byte[] byAPDU) { }
        public void ISO14443B_JDL_Auth(byte[] byPIN) { }
        public void ISO14443B_JDL_Auth2(byte[] byPIN) { }

        public void ISO7816_GetATR() { }
        public void ISO7816_APDU(byte[] byAPDU) { }

        public void ISO15693_GetBlockSecurityStatus(uint uiBlock) { }
        public void ISO15693_ReadMultiple(uint uiBlock, uint uiCount) { }
        public void ISO15693_Write(uint uiBlock, byte[] byData) { }
        public void ISO15693_ST_WriteEH(int iValue) { }
        public void ISO15693_TransmitWithCRC(byte[] byData) { }

        public void Felica_GetUID(byte[] bySystemCode, byte byTimeSlot) { }

        public void Desfire_ChangeKeySettings(int iChangeKeyAccess, Condition eCondition1, Condition eCondition2, Condition eCondition3, Condition eCondition4) { }
        public void Desfire_CreateBackupDataFile(int iFileNo, int iReadAccess, int iWriteAccess, int iReadWriteAccess, int iChangeAccess, int iFileSize) { }
        public void Desfire_DeleteApplication(byte[] byAID) { }
        public void Desfire_GetFileSetting(int iFileNo) { }
        public void Desfire_ReadRecords(int iFileNo, int iOffset, int iRecords) { }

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

        public void StopUartReceiveEvent() { }
        public void StartUartReceiveEvent() { }
    }
}

/*
 * Runs the main window of a device test tool around one SDK object that wraps the designer's
 * serial port and is shared by every command form. The constructor docks the command list,
 * parameters, response, log and config panes. It then routes the SDK's send and receive events
 * into the log pane. Choosing a path in the command list puts the matching prebuilt form into the
 * parameters panel, along with the shared SDK, the shared response box and, for some forms, the
 * config pane. Menu handlers manage the serial, TCP and USB links and firmware upgrades, and they
 * pause SDK receive events while an upgrade dialog drives the port.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.IO;

namespace TelvaRia
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created in the constructor and never reassigned in this class, so every form and handler
        /// works against the same instance. It is null only while the field initializers and
        /// InitializeComponent run. Of the handlers here, only mnuClearLogs_Click tests it for null
        /// before using it.
        /// </summary>
        public ObvaRa.cls_MP_SDK g_objSDK = null;
        /// <summary>
        /// Registration handles returned by dcMain.Add. The show-pane menu handlers read
        /// DockableForm.Parent through these fields and replace a handle whenever its pane is added
        /// again, so each field must always hold the pane's latest registration.
        /// </summary>
        Crom.Controls.Docking.DockableFormInfo m_objInfo_CommandList;
        Crom.Controls.Docking.DockableFormInfo m_objInfo_CommunicationLogs;
        Crom.Controls.Docking.DockableFormInfo m_objInfo_Response;
        Crom.Controls.Docking.DockableFormInfo m_objInfo_Parameters;
        /// <summary>
        /// This handle belongs to the m_frmConfigCommand pane, which is the one pane registered
        /// with zAllowedDock.Right.
        /// </summary>
        Crom.Controls.Docking.DockableFormInfo m_objInfo_AutoExecuteCommand;
        /// <summary>
        /// Each command form is created once and reused, so its inputs and last response are kept
        /// when the user switches between commands.
        /// </summary>
        frmCommandList m_frmCommandList = new frmCommandList();
        /// <summary>
        /// Its txtCommunicationLogs box is written by UART_RX, UART_TX, the clear and upgrade
        /// handlers and the timer handler. It is read by the save and copy handlers, so all of them
        /// rely on this one instance.
        /// </summary>
        frmCommunicationLogs m_frmCommunicationLogs = new frmCommunicationLogs();
        /// <summary>
        /// Its txtResponse box is the single TextBox handed to every command form as m_txtResponse.
        /// The response copy handler also reads its text from this box.
        /// </summary>
        frmResponse m_frmResponse = new frmResponse();
        /// <summary>
        /// Its g_Panel hosts the command forms. ItemSelect empties the panel and then adds exactly
        /// one form for each known path.
        /// </summary>
        public frmParameters m_frmParameters = new frmParameters();
        /// <summary>
        /// The constructor gives it g_objSDK. ItemSelect passes this same instance, never a new
        /// one, to each form whose case sets m_frmConfigCommand.
        /// </summary>
        public frmConfigCommand m_frmConfigCommand = new frmConfigCommand();
        /// <summary>
        /// The command forms below are all built together with the main window, before any port is
        /// open, and none of them is disposed in this class. Each one is shown only by its own case
        /// in m_frmCommandList_ItemSelect.
        /// </summary>
        frmGeneral_SetProtocol m_frmGeneral_SetProtocol = new frmGeneral_SetProtocol();
        frmGeneral_AutoPolling m_frmGeneral_AutoPolling = new frmGeneral_AutoPolling();
        frmGeneral_LED m_frmGeneral_LED = new frmGeneral_LED();
        frmGeneral_Buzzer m_frmGeneral_Buzzer = new frmGeneral_Buzzer();
        frmGeneral_Reset m_frmGeneral_Reset = new frmGeneral_Reset();
        frmGeneral_InitializeBeep m_frmGeneral_InitializeBeep = new frmGeneral_InitializeBeep();
        frmGeneral_SetMachineID m_frmGeneral_SetMachineID = new frmGeneral_SetMachineID();
        frmGeneral_GetMachineID m_frmGeneral_GetMachineID = new frmGeneral_GetMachineID();
        frmGeneral_OutputInterface m_frmGeneral_OutputInterface = new frmGeneral_OutputInterface();
        frmGeneral_RFPower m_frmGeneral_RFPower = new frmGeneral_RFPower();
        /// <summary>
        /// This form receives the SDK and the response box but not the config pane, although the
        /// config pane's dock handle is named for auto execute.
        /// </summary>
        frmGeneral_AutoExecute m_frmGeneral_AutoExecute = new frmGeneral_AutoExecute();
        frmGeneral_CF_Preamble m_frmGeneral_CF_Preamble = new frmGeneral_CF_Preamble();
        frmGeneral_CF_Postamble m_frmGeneral_CF_Postamble = new frmGeneral_CF_Postamble();
        frmGeneral_CF_DataType m_frmGeneral_CF_DataType = new frmGeneral_CF_DataType();
        frmGeneral_CF_DataInvert m_frmGeneral_CF_DataInvert = new frmGeneral_CF_DataInvert();
        frmGeneral_CF_DataSize m_frmGeneral_CF_DataSize = new frmGeneral_CF_DataSize();
        frmGeneral_DataTransfer m_frmGeneral_DataTransfer = new frmGeneral_DataTransfer();
        /// <summary>
        /// This command form receives the SDK. spMain.BaudRate itself is set in this class only by
        /// the three rate menu handlers and by the restores after an upgrade.
        /// </summary>
        frmGeneral_Baudrate m_frmGeneral_Baudrate = new frmGeneral_Baudrate();
        /// <summary>
        /// This is the last of the six forms reached through the Config Output Format sub-branch.
        /// None of those six is given the config pane.
        /// </summary>
        frmGeneral_CF_Default m_frmGeneral_CF_Default = new frmGeneral_CF_Default();

        /// <summary>
        /// Every case that shows one of these five standard forms also passes m_frmConfigCommand to
        /// it.
        /// </summary>
        frmISO14443A_GetUID m_frmISO14443A_GetUID = new frmISO14443A_GetUID();
        frmISO14443A_RATS m_frmISO14443A_RATS = new frmISO14443A_RATS();
        frmISO14443A_Halt m_frmISO14443A_Halt = new frmISO14443A_Halt();
        frmISO14443A_APDU m_frmISO14443A_APDU = new frmISO14443A_APDU();
        frmISO14443A_Deselect m_frmISO14443A_Deselect = new frmISO14443A_Deselect();

        /// <summary>
        /// All six forms in this block receive m_frmConfigCommand when they are selected. The
        /// ScanAll form is opened by the Set Key path, not by a path named after scanning.
        /// </summary>
        frmMifare_ScanAll m_frmMifare_ScanAll = new frmMifare_ScanAll();
        frmMifare_Increase m_frmMifare_Increase = new frmMifare_Increase();
        frmMifare_Decrease m_frmMifare_Decrease = new frmMifare_Decrease();
        frmMifare_Restore m_frmMifare_Restore = new frmMifare_Restore();
        frmMifare_ReadBlock m_frmMifare_ReadBlock = new frmMifare_ReadBlock();
        frmMifare_WriteBlock m_frmMifare_WriteBlock = new frmMifare_WriteBlock();

        /// <summary>
        /// These fields are named for pages but typed as the ReadBlock and WriteBlock forms. The
        /// Read Page and Write Page paths show them and also pass the config pane.
        /// </summary>
        frmUltralight_ReadBlock m_frmUltralight_ReadPage = new frmUltralight_ReadBlock();
        frmUltralight_WriteBlock m_frmUltralight_WritePage = new frmUltralight_WriteBlock();

        /// <summary>
        /// This field holds the C-variant authenticate form, and the C-variant Authenticate path
        /// shows it. The two C-variant page forms below receive no config pane.
        /// </summary>
        frmUltralightC_Authenticate m_frmUltralight_Authenticate = new frmUltralightC_Authenticate();
        frmUltralightC_ReadBlock m_frmUltralightC_ReadBlock = new frmUltralightC_ReadBlock();
        frmUltralightC_WriteBlock m_frmUltralightC_WriteBlock = new frmUltralightC_WriteBlock();

        /// <summary>
        /// The Read Data and Write Data paths in this sub-branch open the ReadBlock form and the
        /// WriteBlcok field. Search by the path text, not the field names, when tracing these
        /// commands.
        /// </summary>
        frmInnovision_GetUID m_frmInnovision_GetUID = new frmInnovision_GetUID();
        frmInnovision_ReadBlock m_frmInnovision_ReadBlock = new frmInnovision_ReadBlock();
        frmInnovision_WriteBlock m_frmInnovision_WriteBlcok = new frmInnovision_WriteBlock();

        /// <summary>
        /// The two special forms here receive only the SDK and the response box.
        /// </summary>
        frmISO14443A_Special_Thailand711 m_frmISO14443A_Spec_Thailand711 = new frmISO14443A_Special_Thailand711();
        frmISO14443A_Special_PayWave m_frmISO14443A_Spec_PayWave = new frmISO14443A_Special_PayWave();

        /// <summary>
        /// Shown by the four-segment MAD Analyze path, which is the last case in the switch. Unlike
        /// the six block and value forms above, it gets no config pane.
        /// </summary>
        frmMAD_Analyze m_frmMAD_Analyze = new frmMAD_Analyze();

        /// <summary>
        /// None of the three EV1 cases passes m_frmConfigCommand.
        /// </summary>
        frmUltralightEV1_ReadBlock m_frmUltralightEV1_ReadPage = new frmUltralightEV1_ReadBlock();
        frmUltralightEV1_WriteBlock m_frmUltralightEV1_WritePage = new frmUltralightEV1_WriteBlock();
        frmUltralightEV1_Authenticate m_frmUltralightEV1_Authenticate = new frmUltralightEV1_Authenticate();

        /// <summary>
        /// Initiator and target are separate instances, and each keeps its own strResponse.
        /// Switching between the two peer-to-peer paths therefore restores each side's last reply
        /// separately.
        /// </summary>
        frmP2P_Initiator m_frmP2P_Initiator = new frmP2P_Initiator();
        frmP2P_Target m_frmP2P_Target = new frmP2P_Target();

        /// <summary>
        /// The two page paths in this sub-branch open these block-typed forms, and both pass the
        /// config pane.
        /// </summary>
        frmNTag_ReadBlock m_frmNTag_ReadBlock = new frmNTag_ReadBlock();
        frmNTag_WriteBlock m_frmNTag_WriteBlock = new frmNTag_WriteBlock();

        /// <summary>
        /// Reached through a single Test path. It receives the SDK and the response box only.
        /// </summary>
        frmMifarePlus_Test m_frmMifarePlus_Test = new frmMifarePlus_Test();

        /// <summary>
        /// Five forms share one sub-branch, and none of their cases passes the config pane. Get
        /// Rental Code and Set Rental Code are separate forms with separate stored responses.
        /// </summary>
        frmISO14443A_CYTEREN_GetUID m_frmCYTEREN_GetUID = new frmISO14443A_CYTEREN_GetUID();
        frmISO14443A_CYTEREN_ReadBlock m_frmCYTEREN_ReadBlock = new frmISO14443A_CYTEREN_ReadBlock();
        frmISO14443A_CYTEREN_WriteBlock m_frmCYTEREN_WriteBlock = new frmISO14443A_CYTEREN_WriteBlock();
        frmISO14443A_CYTEREN_GetRentalCode m_frmCYTEREN_GetRentalCode = new frmISO14443A_CYTEREN_GetRentalCode();
        frmISO14443A_CYTEREN_SetRentalCode m_frmCYTEREN_SetRentalCode = new frmISO14443A_CYTEREN_SetRentalCode();

        /// <summary>
        /// Of these four forms, only the Get UID and Halt cases hand over m_frmConfigCommand.
        /// </summary>
        frmPicoTag_GetUID m_frmPicoTag_GetUID = new frmPicoTag_GetUID();
        frmPicoTag_ReadBlock m_frmPicoTag_ReadBlock = new frmPicoTag_ReadBlock();
        frmPicoTag_WriteBlock m_frmPicoTag_WriteBlock = new frmPicoTag_WriteBlock();
        frmPicoTag_Halt m_frmPicoTag_Halt = new frmPicoTag_Halt();

        /// <summary>
        /// The only form under its top-level branch. Its path has just two segments.
        /// </summary>
        frmFelica_GetUID m_frmFelica_GetUID = new frmFelica_GetUID();

        /// <summary>
        /// In this Standard group, the Get UID, Stay Quiet and Read Block cases pass the config
        /// pane. The other five forms in the group do not receive it.
        /// </summary>
        frmISO15693_GetUID m_frmISO15693_GetUID = new frmISO15693_GetUID();
        frmISO15693_StayQuiet m_frmISO15693_StayQuiet = new frmISO15693_StayQuiet();
        frmISO15693_ReadBlock m_frmISO15693_ReadBlock = new frmISO15693_ReadBlock();
        frmISO15693_WriteBlock m_frmISO15693_WriteBlock = new frmISO15693_WriteBlock();
        frmISO15693_ReadMultipleBlock m_frmISO15693_ReadMultipleBlcok = new frmISO15693_ReadMultipleBlock();
        frmISO15693_LockBlock m_frmISO15693_LockBlock = new frmISO15693_LockBlock();
        frmISO15693_GetBlockSecurityStatus m_frmISO15693_GetBlockSecurityStatus = new frmISO15693_GetBlockSecurityStatus();
        /// <summary>
        /// Shown by the Write EH path. testToolStripMenuItem_Click calls ISO15693_ST_WriteEH on the
        /// SDK directly, without going through this form.
        /// </summary>
        frmISO15693_ST_WriteEH m_frmISO15693_ST_M24LR_WriteEH = new frmISO15693_ST_WriteEH();

        /// <summary>
        /// Opened from the Temperature Log sub-branch. The Monitor menu opens a different form,
        /// frmTemperatureMonitor, as a modal dialog.
        /// </summary>
        frmTL_GetTemperature m_frmTL_GetTemperature = new frmTL_GetTemperature();

        /// <summary>
        /// Of the four standard ISO14443B forms, only Get UID receives the config pane.
        /// </summary>
        frmISO14443B_GetUID m_frmISO14443B_GetUID = new frmISO14443B_GetUID();
        frmISO14443B_ATTRIB m_frmISO14443B_ATTRIB = new frmISO14443B_ATTRIB();
        frmISO14443B_APDU m_frmISO14443B_APDU = new frmISO14443B_APDU();
        frmISO14443B_Deselect m_frmISO14443B_Deselect = new frmISO14443B_Deselect();

        /// <summary>
        /// This sub-branch's three forms are declared in separate places. Its Get Transaction
        /// Record path opens the field typed frmCepas_ReadTransactionRecord.
        /// </summary>
        frmCepas_GetUID m_frmCepas_GetUID = new frmCepas_GetUID();

        /// <summary>
        /// These three cases pass only the SDK and the response box.
        /// </summary>
        frmSRI_GetUID m_frmSRI_GetUID = new frmSRI_GetUID();
        frmSRI_ReadBlock m_frmSRI_ReadBlock = new frmSRI_ReadBlock();
        frmSRI_WriteBlock m_frmSRI_WriteBlock = new frmSRI_WriteBlock();

        frmISO14443B_Special_PayWave m_frmISO14443B_Special_PayWave = new frmISO14443B_Special_PayWave();

        /// <summary>
        /// The authenticate and read-data forms here and the read-photo form declared below sit
        /// under one ISO14443B sub-branch. None of the three receives the config pane.
        /// </summary>
        frmJDL_Auth m_frmJDL_Auth = new frmJDL_Auth();
        frmJDL_ReadData m_frmJDL_ReadData = new frmJDL_ReadData();

        frmCepas_GetInfo m_frmCepas_GetInfo = new frmCepas_GetInfo();
        frmCepas_ReadTransactionRecord m_frmCepas_GetTransactionRecord = new frmCepas_ReadTransactionRecord();

        frmJDL_ReadPhoto m_frmJDL_ReadPhoto = new frmJDL_ReadPhoto();

        /// <summary>
        /// The forms in this block are opened from four sub-branches, Security Level, PICC Level,
        /// Application Level and Data Manipulation, plus a Config path directly under their branch.
        /// Only the Authenticate, Select Application and Read Data cases pass m_frmConfigCommand.
        /// </summary>
        frmDesfire_Authenticate m_frmDesfire_Authenticate = new frmDesfire_Authenticate();
        frmDesfire_SelectApplication m_frmDesfire_SelectApplication = new frmDesfire_SelectApplication();
        frmDesfire_CreateApplication m_frmDesfire_CreateApplication = new frmDesfire_CreateApplication();
        frmDesfire_DeleteApplication m_frmDesfire_DeleteApplication = new frmDesfire_DeleteApplication();
        frmDesfire_GetApplicationIDs m_frmDesfire_GetApplicationIDs = new frmDesfire_GetApplicationIDs();
        frmDesfire_GetVersion m_frmDesfire_GetVersion = new frmDesfire_GetVersion();
        frmDesfire_GetKeySettings m_frmDesfire_GetKeySettings = new frmDesfire_GetKeySettings();
        frmDesfire_FreeMemory m_frmDesfire_FreeMemory = new frmDesfire_FreeMemory();
        frmDesfire_FormatPICC m_frmDesfire_FormatPICC = new frmDesfire_FormatPICC();
        frmDesfire_ChangeKeySettings m_frmDesfire_ChangeKeySettings = new frmDesfire_ChangeKeySettings();
        frmDesfire_ChangeKey m_frmDesfire_ChangeKey = new frmDesfire_ChangeKey();
        /// <summary>
        /// Opened by the Key Version path under Security Level.
        /// </summary>
        frmDesfire_GetKeyVersion m_frmDesfire_GetKeyVersion = new frmDesfire_GetKeyVersion();
        frmDesfire_CreateStandardDataFile m_frmDesfire_CreateStdDataFile = new frmDesfire_CreateStandardDataFile();
        frmDesfire_CreateBackupDataFile m_frmDesfire_CreateBackupDataFile = new frmDesfire_CreateBackupDataFile();
        frmDesfire_CreateValueFile m_frmDesfire_CreateValueFile = new frmDesfire_CreateValueFile();
        frmDesfire_CreateLinearRecordFile m_frmDesfire_CreateLinearRecordFile = new frmDesfire_CreateLinearRecordFile();
        frmDesfire_CreateCyclicRecordFile m_frmDesfire_CreateCyclicRecordFile = new frmDesfire_CreateCyclicRecordFile();
        frmDesfire_GetFileIDs m_frmDesfire_GetFileIDs = new frmDesfire_GetFileIDs();
        frmDesfire_DeleteFile m_frmDesfire_DeleteFile = new frmDesfire_DeleteFile();
        frmDesfire_GetFileSettings m_frmDesfire_GetFileSettings = new frmDesfire_GetFileSettings();
        frmDesfire_ChangeFileSettings m_frmDesfire_ChangeFileSettings = new frmDesfire_ChangeFileSettings();
        frmDesfire_ReadData m_frmDesfire_ReadData = new frmDesfire_ReadData();
        frmDesfire_WriteData m_frmDesfire_WriteData = new frmDesfire_WriteData();
        frmDesfire_GetValue m_frmDesfire_GetValue = new frmDesfire_GetValue();
        frmDesfire_Credit m_frmDesfire_Credit = new frmDesfire_Credit();
        /// <summary>
        /// Typed frmDesfire_Dedit and opened by the Debit path.
        /// </summary>
        frmDesfire_Dedit m_frmDesfire_Debit = new frmDesfire_Dedit();
        /// <summary>
        /// Typed LimitCredit and opened by the Limited Credit path.
        /// </summary>
        frmDesfire_LimitCredit m_frmDesfire_LimitedCredit = new frmDesfire_LimitCredit();
        frmDesfire_CommitTransaction m_frmDesfire_CommitTransaction = new frmDesfire_CommitTransaction();
        frmDesfire_AbortTransaction m_frmDesfire_AbortTransaction = new frmDesfire_AbortTransaction();
        frmDesfire_ReadRecords m_frmDesfire_ReadRecords = new frmDesfire_ReadRecords();
        frmDesfire_WriteRecord m_frmDesfire_WriteRecord = new frmDesfire_WriteRecord();
        /// <summary>
        /// Typed ClearRecords and opened by the Clear Record File path.
        /// </summary>
        frmDesfire_ClearRecords m_frmDesfire_ClearRecordFile = new frmDesfire_ClearRecords();
        frmDesfire_Config m_frmDesfire_Config = new frmDesfire_Config();
        frmDesfire_ChangeMasterKey m_frmDesfire_ChangeMasterKey = new frmDesfire_ChangeMasterKey();

        /// <summary>
        /// The two ISO7816 Standard forms receive the SDK and the response box only.
        /// </summary>
        frmISO7816_GetATR m_frmISO7816_GetATR = new frmISO7816_GetATR();
        frmISO7816_APDU m_frmISO7816_APDU = new frmISO7816_APDU();

        /// <summary>
        /// Three special ISO7816 forms, each with its own path under the Special sub-branch, and
        /// none with the config pane.
        /// </summary>
        frmISO7816_Special_PayWave m_frmISO7816_Special_PayWave = new frmISO7816_Special_PayWave();
        frmISO7816_Special_Debit m_frmISO7816_Special_Debit = new frmISO7816_Special_Debit();
        frmISO7816_Special_HealthIC m_frmISO7816_Special_HealthIC = new frmISO7816_Special_HealthIC();

        /// <summary>
        /// Nine forms sit under the ePassport branch. That branch has no sub-levels, so each of its
        /// paths has exactly two segments.
        /// </summary>
        frmEPassport_GetInfo m_frmEPassport_GetInfo = new frmEPassport_GetInfo();
        /// <summary>
        /// Besides appearing in its own Authenticate case, this instance is handed to the Get MRZ
        /// form as m_objAuth. Both paths therefore work with one object rather than two.
        /// </summary>
        frmEPassport_Auth m_frmEPassport_Auth = new frmEPassport_Auth();
        frmEPassport_COM m_frmEPassport_COM = new frmEPassport_COM();
        frmEPassport_DG1 m_frmEPassport_DG1 = new frmEPassport_DG1();
        frmEPassport_DG2 m_frmEPassport_DG2 = new frmEPassport_DG2();
        frmEPassport_DG11 m_frmEPassport_DG11 = new frmEPassport_DG11();
        frmEPassport_DG12 m_frmEPassport_DG12 = new frmEPassport_DG12();
        /// <summary>
        /// The DG13 field is typed frmEPassport_DGSOD, and the EF.DG13 path shows it.
        /// </summary>
        frmEPassport_DGSOD m_frmEPassport_DG13 = new frmEPassport_DGSOD();
        frmEPassport_GetMRZ m_frmEPassport_GetMRZ = new frmEPassport_GetMRZ();

        /// <summary>
        /// Eight forms: four under the SRTAG sub-branch and four more one level deeper under its
        /// NDEF node.
        /// </summary>
        frmSRTAG_ActiveCard m_frmSRTAG_ActiveCard = new frmSRTAG_ActiveCard();
        frmSRTAG_SelectFile m_frmSRTAG_SelectFile = new frmSRTAG_SelectFile();
        frmSRTAG_ReadData m_frmSRTAG_ReadData = new frmSRTAG_ReadData();
        frmSRTAG_WriteData m_frmSRTAG_WriteData = new frmSRTAG_WriteData();
        frmSRTAG_Authenticate m_frmSRTAG_Auth = new frmSRTAG_Authenticate();
        frmSRTAG_Lock m_frmSRTAG_Lock = new frmSRTAG_Lock();
        frmSRTAG_Unlock m_frmSRTAG_Unlock = new frmSRTAG_Unlock();
        frmSRTAG_ChangeKey m_frmSRTAG_ChangeKey = new frmSRTAG_ChangeKey();

        /// <summary>
        /// Opened by a path written in non-ASCII characters. The command list must supply exactly
        /// the same characters for this form to appear.
        /// </summary>
        frmFactory_TestMP100 m_frmFactory_TestMP100 = new frmFactory_TestMP100();

        /// <summary>
        /// Opened by the lorrania Remember Key path. The field name and the path prefix differ, and
        /// only the path string decides the match.
        /// </summary>
        frmFenreRix_RememberKey m_frmFenreRix_RememberKey = new frmFenreRix_RememberKey();


        /// <summary>
        /// Only m_objTimer_Elapsed reads this buffer here. It writes the buffer above the log and
        /// then resets it to empty. Because the buffer starts empty, a run with nothing buffered
        /// adds just a leading newline to the log.
        /// </summary>
        string m_strWiegand = "";

        /// <summary>
        /// The 100 ms timer only prepends buffered text to the log. It starts stopped, and no
        /// Elapsed handler is attached to it here.
        /// </summary>
        System.Timers.Timer m_objTimer = new System.Timers.Timer(100);

        /// <summary>
        /// The docked panes are added first and then docked in a fixed order. Each DockForm places
        /// its form relative to the panes already docked, so changing this order changes the
        /// layout.
        /// </summary>
        public frmMain()
        {
            // Creates the designer parts used below, including dcMain, spMain, labStatus and the
            // menus, so it has to run before any of them is touched.
            InitializeComponent();

            // Each pane's size is set before it is added. The command list is the only pane
            // restricted to horizontal docking.
            m_frmCommandList.Size = new System.Drawing.Size(250, 200);
            // Guid.NewGuid gives each registration a fresh key. The re-add handlers below also
            // create a new one each time a closed pane comes back.
            m_objInfo_CommandList = dcMain.Add(m_frmCommandList, Crom.Controls.Docking.zAllowedDock.Horizontally, Guid.NewGuid());

            m_frmCommunicationLogs.Size = new System.Drawing.Size(300, 200);
            // The log pane is restricted to vertical docking and is later docked with Outer mode
            // at the bottom.
            m_objInfo_CommunicationLogs = dcMain.Add(m_frmCommunicationLogs, Crom.Controls.Docking.zAllowedDock.Vertically, Guid.NewGuid());

            m_frmResponse.Size = new System.Drawing.Size(200, 150);
            // The response and parameters panes both use zAllowedDock.Unknown, the same value
            // every re-add handler passes.
            m_objInfo_Response = dcMain.Add(m_frmResponse, Crom.Controls.Docking.zAllowedDock.Unknown, Guid.NewGuid());

            m_frmParameters.Size = new System.Drawing.Size(300, 200);
            m_objInfo_Parameters = dcMain.Add(m_frmParameters, Crom.Controls.Docking.zAllowedDock.Unknown, Guid.NewGuid());

            m_frmConfigCommand.Size = new System.Drawing.Size(400, 50);
            // This is the only pane registered with zAllowedDock.Right, which matches the
            // DockStyle.Right it receives below.
            m_objInfo_AutoExecuteCommand = dcMain.Add(m_frmConfigCommand, Crom.Controls.Docking.zAllowedDock.Right, Guid.NewGuid());


            // The command list and the config pane take the left and right sides with Inner mode
            // before the log pane is docked.
            dcMain.DockForm(m_objInfo_CommandList, DockStyle.Left, Crom.Controls.Docking.zDockMode.Inner);
            dcMain.DockForm(m_objInfo_AutoExecuteCommand, DockStyle.Right, Crom.Controls.Docking.zDockMode.Inner);
            // The log pane is the only pane docked with zDockMode.Outer.
            dcMain.DockForm(m_objInfo_CommunicationLogs, DockStyle.Bottom, Crom.Controls.Docking.zDockMode.Outer);
            // Parameters is docked with DockStyle.Fill, and the response pane is docked at the
            // bottom after it.
            dcMain.DockForm(m_objInfo_Parameters, DockStyle.Fill, Crom.Controls.Docking.zDockMode.Inner);
            dcMain.DockForm(m_objInfo_Response, DockStyle.Bottom, Crom.Controls.Docking.zDockMode.Inner);
            // One handler serves every pane. m_vShowFunctionMenu decides which menu, if any, to
            // show by comparing e.Form.
            dcMain.ShowContextMenu += new EventHandler<Crom.Controls.Docking.FormContextMenuEventArgs>(m_vShowFunctionMenu);

            // This subscription is the only link from the command list to the parameter forms.
            // Without it, selecting a command would not change the panel.
            m_frmCommandList.ItemSelect += new EventHandler(m_frmCommandList_ItemSelect);

            // The SDK is given the designer's serial port, so the baud-rate menu changes affect
            // the same port the SDK uses. At startup that rate is 19200, which matches the menu
            // item checked by default.
            g_objSDK = new ObvaRa.cls_MP_SDK(spMain);
            // UART_RX is subscribed here, before getVersionToolStripMenuItem_Click ever adds
            // WhenGotVersionMsg. Multicast handlers run in subscription order, so on a version
            // reply the log is refreshed before the version is parsed.
            g_objSDK.DataReceive += new EventHandler(UART_RX);
            // Each send raises UART_TX, so the log pane shows outgoing frames without waiting for
            // a reply.
            g_objSDK.DataSent += new EventHandler(UART_TX);
            // Logging is turned on here because UART_RX and UART_TX display the SDK's log text.
            g_objSDK.RecordCommunicationLog = true;

            // The config command pane shares the same SDK instance as every command form.
            m_frmConfigCommand.m_objSDK = g_objSDK;
        }

        /// <summary>
        /// Each received frame replaces the whole log text with the SDK's full log. Refresh forces
        /// a repaint so the text shows while the event is still running.
        /// </summary>
        private void UART_RX(object sender, EventArgs e)
        {
            // The whole of CommunicationLogs is copied each time, so the box stays an exact copy
            // of the SDK log. This is why clearing the SDK log also empties the box on the next
            // event.
            m_frmCommunicationLogs.txtCommunicationLogs.Text = g_objSDK.CommunicationLogs;
            m_frmCommunicationLogs.txtCommunicationLogs.Refresh();

        }

        /// <summary>
        /// Sent data also updates the log view, so commands appear before their replies.
        /// </summary>
        private void UART_TX(object sender, EventArgs e)
        {
            // Unlike UART_RX, this handler does not call Refresh, so the repaint waits for the
            // normal message loop.
            m_frmCommunicationLogs.txtCommunicationLogs.Text = g_objSDK.CommunicationLogs;
        }

        /// <summary>
        /// A command-list selection puts the matching parameter form into the shared panel. The
        /// path must match the command-list path exactly, including the backslashes. An unknown
        /// path leaves the panel empty.
        /// </summary>
        private void m_frmCommandList_ItemSelect(object sender, EventArgs e)
        {
            // The cast assumes ItemSelect always carries ItemSelectArgs. Any other EventArgs type
            // throws InvalidCastException here.
            string strName = ((ItemSelectArgs)e).strItemName;
            // Matching uses the full path, not the leaf name. The several Get UID and Read Data
            // entries under different branches therefore open different forms.
            string strPath = ((ItemSelectArgs)e).strFullPath;

            // The panel is cleared first so only one command form is shown at a time. The response
            // box is blanked before the chosen form puts back its own stored response.
            m_frmParameters.g_Panel.Controls.Clear();
            // Controls.Clear removes the previous form without disposing it, so that instance
            // keeps its inputs for its next selection. An unknown path leaves this box blank.
            m_frmResponse.txtResponse.Text = "";
            // A switch on a string compares ordinally and case-sensitively. Each doubled backslash
            // in a label stands for one character, so the label "General\\LED" matches only the
            // exact text General\LED, and "general\\LED" matches no case.
            switch (strPath)
            {
                // Every case follows the same order: add the form to the panel, size it to the
                // panel, hand it the shared SDK, show its last response, give it the shared
                // response box, and show it. Some forms also receive m_frmConfigCommand.
                case "General\\Set Communication Protocol":
                    // The panel was emptied just above, so each selection adds its form to an
                    // empty panel.
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_SetProtocol);
                    // The size is copied once, at selection. No code in this class resizes the
                    // form if the panel changes size afterwards.
                    m_frmGeneral_SetProtocol.Size = m_frmParameters.g_Panel.Size;
                    // This is reassigned on every selection, but g_objSDK never changes after the
                    // constructor, so the form always gets the same instance.
                    m_frmGeneral_SetProtocol.m_objSDK = g_objSDK;
                    // This is read before m_txtResponse is handed over. A form that has never run
                    // a command shows whatever value its strResponse started with.
                    m_frmResponse.txtResponse.Text = m_frmGeneral_SetProtocol.strResponse;
                    // Every form gets this same TextBox, so whichever form writes to m_txtResponse
                    // writes to the one visible response pane.
                    m_frmGeneral_SetProtocol.m_txtResponse = m_frmResponse.txtResponse;
                    // Only four General forms receive the config pane: Set Communication Protocol,
                    // Auto Polling, LED and Buzzer.
                    m_frmGeneral_SetProtocol.m_frmConfigCommand = m_frmConfigCommand;
                    // Show is called last, once the form is in the panel and has its size, SDK and
                    // response box.
                    m_frmGeneral_SetProtocol.Show();
                    break;
                // RF Power is handed no config pane in its case.
                case "General\\RF Power":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_RFPower);
                    m_frmGeneral_RFPower.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_RFPower.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_RFPower.strResponse;
                    m_frmGeneral_RFPower.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_RFPower.Show();
                    break;
                // Auto Polling is one of the four General forms that receive the config pane.
                case "General\\Auto Polling":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_AutoPolling);
                    m_frmGeneral_AutoPolling.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_AutoPolling.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_AutoPolling.strResponse;
                    m_frmGeneral_AutoPolling.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_AutoPolling.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmGeneral_AutoPolling.Show();
                    break;
                // Auto Execute gets no config pane, even though the pane's dock handle
                // m_objInfo_AutoExecuteCommand is named for it.
                case "General\\Auto Execute":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_AutoExecute);
                    m_frmGeneral_AutoExecute.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_AutoExecute.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_AutoExecute.strResponse;
                    m_frmGeneral_AutoExecute.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_AutoExecute.Show();
                    break;
                // LED and Buzzer both receive the shared config pane.
                case "General\\LED":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_LED);
                    m_frmGeneral_LED.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_LED.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_LED.strResponse;
                    m_frmGeneral_LED.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_LED.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmGeneral_LED.Show();
                    break;
                case "General\\Buzzer":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_Buzzer);
                    m_frmGeneral_Buzzer.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_Buzzer.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_Buzzer.strResponse;
                    m_frmGeneral_Buzzer.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_Buzzer.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmGeneral_Buzzer.Show();
                    break;
                // Reset and Initialize Beep receive only the SDK and the response box.
                case "General\\Reset":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_Reset);
                    m_frmGeneral_Reset.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_Reset.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_Reset.strResponse;
                    m_frmGeneral_Reset.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_Reset.Show();
                    break;
                case "General\\Initialize Beep":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_InitializeBeep);
                    m_frmGeneral_InitializeBeep.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_InitializeBeep.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_InitializeBeep.strResponse;
                    m_frmGeneral_InitializeBeep.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_InitializeBeep.Show();
                    break;
                // Set Machine ID and Get Machine ID are separate forms, each with its own stored
                // response.
                case "General\\Set Machine ID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_SetMachineID);
                    m_frmGeneral_SetMachineID.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_SetMachineID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_SetMachineID.strResponse;
                    m_frmGeneral_SetMachineID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_SetMachineID.Show();
                    break;
                case "General\\Get Machine ID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_GetMachineID);
                    m_frmGeneral_GetMachineID.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_GetMachineID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_GetMachineID.strResponse;
                    m_frmGeneral_GetMachineID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_GetMachineID.Show();
                    break;
                // Output Interface gets no config pane.
                case "General\\Output Interface":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_OutputInterface);
                    m_frmGeneral_OutputInterface.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_OutputInterface.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_OutputInterface.strResponse;
                    m_frmGeneral_OutputInterface.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_OutputInterface.Show();
                    break;
                // The six Config Output Format paths have three segments, so their labels contain
                // two doubled backslashes. None of these cases passes the config pane.
                case "General\\Config Output Format\\Preamble":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_CF_Preamble);
                    m_frmGeneral_CF_Preamble.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_CF_Preamble.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_CF_Preamble.strResponse;
                    m_frmGeneral_CF_Preamble.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_CF_Preamble.Show();
                    break;
                case "General\\Config Output Format\\Postamble":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_CF_Postamble);
                    m_frmGeneral_CF_Postamble.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_CF_Postamble.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_CF_Postamble.strResponse;
                    m_frmGeneral_CF_Postamble.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_CF_Postamble.Show();
                    break;
                case "General\\Config Output Format\\Data Type":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_CF_DataType);
                    m_frmGeneral_CF_DataType.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_CF_DataType.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_CF_DataType.strResponse;
                    m_frmGeneral_CF_DataType.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_CF_DataType.Show();
                    break;
                case "General\\Config Output Format\\Data Invert":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_CF_DataInvert);
                    m_frmGeneral_CF_DataInvert.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_CF_DataInvert.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_CF_DataInvert.strResponse;
                    m_frmGeneral_CF_DataInvert.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_CF_DataInvert.Show();
                    break;
                case "General\\Config Output Format\\Data Size":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_CF_DataSize);
                    m_frmGeneral_CF_DataSize.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_CF_DataSize.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_CF_DataSize.strResponse;
                    m_frmGeneral_CF_DataSize.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_CF_DataSize.Show();
                    break;
                // Default is the sixth and last path in this sub-branch.
                case "General\\Config Output Format\\Default":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_CF_Default);
                    m_frmGeneral_CF_Default.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_CF_Default.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_CF_Default.strResponse;
                    m_frmGeneral_CF_Default.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_CF_Default.Show();
                    break;
                // Data Transfer sits directly under General, not under Config Output Format.
                case "General\\Data Transfer":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_DataTransfer);
                    m_frmGeneral_DataTransfer.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_DataTransfer.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_DataTransfer.strResponse;
                    m_frmGeneral_DataTransfer.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_DataTransfer.Show();
                    break;
                // This form receives the SDK, but in this class spMain.BaudRate is set only by the
                // three rate menu handlers and by the upgrade restores.
                case "General\\Baudrate":
                    m_frmParameters.g_Panel.Controls.Add(m_frmGeneral_Baudrate);
                    m_frmGeneral_Baudrate.Size = m_frmParameters.g_Panel.Size;
                    m_frmGeneral_Baudrate.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmGeneral_Baudrate.strResponse;
                    m_frmGeneral_Baudrate.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmGeneral_Baudrate.Show();
                    break;
                // The Read Page and Write Page paths here open block-typed forms, and both pass
                // the config pane.
                case "ISO14443A\\NTag Series\\Read Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmNTag_ReadBlock);
                    m_frmNTag_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmNTag_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmNTag_ReadBlock.strResponse;
                    m_frmNTag_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmNTag_ReadBlock.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmNTag_ReadBlock.Show();
                    break;
                case "ISO14443A\\NTag Series\\Write Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmNTag_WriteBlock);
                    m_frmNTag_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmNTag_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmNTag_WriteBlock.strResponse;
                    m_frmNTag_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmNTag_WriteBlock.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmNTag_WriteBlock.Show();
                    break;
                // All six three-segment paths under this branch pass the config pane. The
                // four-segment MAD Analyze path does not.
                case "ISO14443A\\Mifare Classic\\Restore":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifare_Restore);
                    m_frmMifare_Restore.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifare_Restore.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifare_Restore.strResponse;
                    m_frmMifare_Restore.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifare_Restore.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmMifare_Restore.Show();
                    break;
                case "ISO14443A\\Mifare Classic\\Decrease":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifare_Decrease);
                    m_frmMifare_Decrease.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifare_Decrease.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifare_Decrease.strResponse;
                    m_frmMifare_Decrease.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifare_Decrease.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmMifare_Decrease.Show();
                    break;
                case "ISO14443A\\Mifare Classic\\Increase":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifare_Increase);
                    m_frmMifare_Increase.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifare_Increase.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifare_Increase.strResponse;
                    m_frmMifare_Increase.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifare_Increase.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmMifare_Increase.Show();
                    break;
                // The Set Key path shows the ScanAll form, so the path text and the field name do
                // not match when searching for this command.
                case "ISO14443A\\Mifare Classic\\Set Key":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifare_ScanAll);
                    m_frmMifare_ScanAll.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifare_ScanAll.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifare_ScanAll.strResponse;
                    m_frmMifare_ScanAll.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifare_ScanAll.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmMifare_ScanAll.Show();
                    break;
                // Read Block and Write Block keep separate stored responses because they are
                // separate instances.
                case "ISO14443A\\Mifare Classic\\Read Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifare_ReadBlock);
                    m_frmMifare_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifare_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifare_ReadBlock.strResponse;
                    m_frmMifare_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifare_ReadBlock.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmMifare_ReadBlock.Show();
                    break;
                case "ISO14443A\\Mifare Classic\\Write Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifare_WriteBlock);
                    m_frmMifare_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifare_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifare_WriteBlock.strResponse;
                    m_frmMifare_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifare_WriteBlock.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmMifare_WriteBlock.Show();
                    break;
                // None of the three EV1 cases passes the config pane.
                case "ISO14443A\\Mifare Ultralight EV1\\Read Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralightEV1_ReadPage);
                    m_frmUltralightEV1_ReadPage.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralightEV1_ReadPage.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralightEV1_ReadPage.strResponse;
                    m_frmUltralightEV1_ReadPage.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralightEV1_ReadPage.Show();
                    break;
                case "ISO14443A\\Mifare Ultralight EV1\\Write Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralightEV1_WritePage);
                    m_frmUltralightEV1_WritePage.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralightEV1_WritePage.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralightEV1_WritePage.strResponse;
                    m_frmUltralightEV1_WritePage.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralightEV1_WritePage.Show();
                    break;
                case "ISO14443A\\Mifare Ultralight EV1\\Authenticate":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralightEV1_Authenticate);
                    m_frmUltralightEV1_Authenticate.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralightEV1_Authenticate.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralightEV1_Authenticate.strResponse;
                    m_frmUltralightEV1_Authenticate.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralightEV1_Authenticate.Show();
                    break;
                
                // These two page paths pass the config pane, unlike the EV1 and C page paths
                // around them.
                case "ISO14443A\\Mifare Ultralight\\Read Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralight_ReadPage);
                    m_frmUltralight_ReadPage.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralight_ReadPage.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralight_ReadPage.strResponse;
                    m_frmUltralight_ReadPage.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralight_ReadPage.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmUltralight_ReadPage.Show();
                    break;
                case "ISO14443A\\Mifare Ultralight\\Write Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralight_WritePage);
                    m_frmUltralight_WritePage.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralight_WritePage.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralight_WritePage.strResponse;
                    m_frmUltralight_WritePage.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralight_WritePage.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmUltralight_WritePage.Show();
                    break;
                // The Authenticate path here shows m_frmUltralight_Authenticate, whose type is the
                // C-variant authenticate form.
                case "ISO14443A\\Mifare Ultralight C\\Authenticate":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralight_Authenticate);
                    m_frmUltralight_Authenticate.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralight_Authenticate.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralight_Authenticate.strResponse;
                    m_frmUltralight_Authenticate.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralight_Authenticate.Show();
                    break;
                // The C-variant page forms receive no config pane.
                case "ISO14443A\\Mifare Ultralight C\\Read Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralightC_ReadBlock);
                    m_frmUltralightC_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralightC_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralightC_ReadBlock.strResponse;
                    m_frmUltralightC_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralightC_ReadBlock.Show();
                    break;
                case "ISO14443A\\Mifare Ultralight C\\Write Page":
                    m_frmParameters.g_Panel.Controls.Add(m_frmUltralightC_WriteBlock);
                    m_frmUltralightC_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmUltralightC_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmUltralightC_WriteBlock.strResponse;
                    m_frmUltralightC_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmUltralightC_WriteBlock.Show();
                    break;
                // There are three cases in this sub-branch, none with the config pane. Its Read
                // Data and Write Data paths open the block-named forms.
                case "ISO14443A\\Innovision\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmInnovision_GetUID);
                    m_frmInnovision_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmInnovision_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmInnovision_GetUID.strResponse;
                    m_frmInnovision_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmInnovision_GetUID.Show();
                    break;
                case "ISO14443A\\Innovision\\Read Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmInnovision_ReadBlock);
                    m_frmInnovision_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmInnovision_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmInnovision_ReadBlock.strResponse;
                    m_frmInnovision_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmInnovision_ReadBlock.Show();
                    break;
                case "ISO14443A\\Innovision\\Write Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmInnovision_WriteBlcok);
                    m_frmInnovision_WriteBlcok.Size = m_frmParameters.g_Panel.Size;
                    m_frmInnovision_WriteBlcok.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmInnovision_WriteBlcok.strResponse;
                    m_frmInnovision_WriteBlcok.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmInnovision_WriteBlcok.Show();
                    break;
                // There are five paths in this sub-branch, and none passes the config pane.
                case "ISO14443A\\CYTEREN\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCYTEREN_GetUID);
                    m_frmCYTEREN_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmCYTEREN_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCYTEREN_GetUID.strResponse;
                    m_frmCYTEREN_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCYTEREN_GetUID.Show();
                    break;
                case "ISO14443A\\CYTEREN\\Read Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCYTEREN_ReadBlock);
                    m_frmCYTEREN_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmCYTEREN_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCYTEREN_ReadBlock.strResponse;
                    m_frmCYTEREN_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCYTEREN_ReadBlock.Show();
                    break;
                case "ISO14443A\\CYTEREN\\Write Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCYTEREN_WriteBlock);
                    m_frmCYTEREN_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmCYTEREN_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCYTEREN_WriteBlock.strResponse;
                    m_frmCYTEREN_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCYTEREN_WriteBlock.Show();
                    break;
                // Get Rental Code and Set Rental Code open separate forms, so each keeps its own
                // last response.
                case "ISO14443A\\CYTEREN\\Get Rental Code":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCYTEREN_GetRentalCode);
                    m_frmCYTEREN_GetRentalCode.Size = m_frmParameters.g_Panel.Size;
                    m_frmCYTEREN_GetRentalCode.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCYTEREN_GetRentalCode.strResponse;
                    m_frmCYTEREN_GetRentalCode.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCYTEREN_GetRentalCode.Show();
                    break;
                case "ISO14443A\\CYTEREN\\Set Rental Code":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCYTEREN_SetRentalCode);
                    m_frmCYTEREN_SetRentalCode.Size = m_frmParameters.g_Panel.Size;
                    m_frmCYTEREN_SetRentalCode.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCYTEREN_SetRentalCode.strResponse;
                    m_frmCYTEREN_SetRentalCode.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCYTEREN_SetRentalCode.Show();
                    break;
                // All five Standard ISO14443A cases pass the config pane.
                case "ISO14443A\\Standard\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_GetUID);
                    m_frmISO14443A_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_GetUID.strResponse;
                    m_frmISO14443A_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_GetUID.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO14443A_GetUID.Show();
                    break;
                case "ISO14443A\\Standard\\RATS":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_RATS);
                    m_frmISO14443A_RATS.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_RATS.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_RATS.strResponse;
                    m_frmISO14443A_RATS.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_RATS.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO14443A_RATS.Show();
                    break;
                case "ISO14443A\\Standard\\Halt":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_Halt);
                    m_frmISO14443A_Halt.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_Halt.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_Halt.strResponse;
                    m_frmISO14443A_Halt.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_Halt.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO14443A_Halt.Show();
                    break;
                // The label includes the parentheses and the equals sign exactly as APDU(T=CL).
                case "ISO14443A\\Standard\\APDU(T=CL)":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_APDU);
                    m_frmISO14443A_APDU.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_APDU.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_APDU.strResponse;
                    m_frmISO14443A_APDU.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_APDU.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO14443A_APDU.Show();
                    break;
                case "ISO14443A\\Standard\\Deselect":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_Deselect);
                    m_frmISO14443A_Deselect.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_Deselect.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_Deselect.strResponse;
                    m_frmISO14443A_Deselect.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_Deselect.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO14443A_Deselect.Show();
                    break;
                // These three cases pass only the SDK and the response box.
                case "ISO14443B\\SRI Series\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRI_GetUID);
                    m_frmSRI_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRI_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRI_GetUID.strResponse;
                    m_frmSRI_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRI_GetUID.Show();
                    break;
                case "ISO14443B\\SRI Series\\Read Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRI_ReadBlock);
                    m_frmSRI_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRI_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRI_ReadBlock.strResponse;
                    m_frmSRI_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRI_ReadBlock.Show();
                    break;
                case "ISO14443B\\SRI Series\\Write Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRI_WriteBlock);
                    m_frmSRI_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRI_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRI_WriteBlock.strResponse;
                    m_frmSRI_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRI_WriteBlock.Show();
                    break;
                // This sub-branch has three cases. Its Get Transaction Record path opens the field
                // typed frmCepas_ReadTransactionRecord.
                case "ISO14443B\\Cepas\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCepas_GetUID);
                    m_frmCepas_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmCepas_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCepas_GetUID.strResponse;
                    m_frmCepas_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCepas_GetUID.Show();
                    break;
                case "ISO14443B\\Cepas\\Get Information":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCepas_GetInfo);
                    m_frmCepas_GetInfo.Size = m_frmParameters.g_Panel.Size;
                    m_frmCepas_GetInfo.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCepas_GetInfo.strResponse;
                    m_frmCepas_GetInfo.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCepas_GetInfo.Show();
                    break;
                case "ISO14443B\\Cepas\\Get Transaction Record":
                    m_frmParameters.g_Panel.Controls.Add(m_frmCepas_GetTransactionRecord);
                    m_frmCepas_GetTransactionRecord.Size = m_frmParameters.g_Panel.Size;
                    m_frmCepas_GetTransactionRecord.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmCepas_GetTransactionRecord.strResponse;
                    m_frmCepas_GetTransactionRecord.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmCepas_GetTransactionRecord.Show();
                    break;
                // There are three paths in this sub-branch, and none passes the config pane.
                case "ISO14443B\\Japan Driver License\\Authenticate":
                    m_frmParameters.g_Panel.Controls.Add(m_frmJDL_Auth);
                    m_frmJDL_Auth.Size = m_frmParameters.g_Panel.Size;
                    m_frmJDL_Auth.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmJDL_Auth.strResponse;
                    m_frmJDL_Auth.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmJDL_Auth.Show();
                    break;
                case "ISO14443B\\Japan Driver License\\Read Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmJDL_ReadData);
                    m_frmJDL_ReadData.Size = m_frmParameters.g_Panel.Size;
                    m_frmJDL_ReadData.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmJDL_ReadData.strResponse;
                    m_frmJDL_ReadData.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmJDL_ReadData.Show();
                    break;
                // The Read Photo form is declared apart from the other two forms in this
                // sub-branch but is matched the same way.
                case "ISO14443B\\Japan Driver License\\Read Photo":
                    m_frmParameters.g_Panel.Controls.Add(m_frmJDL_ReadPhoto);
                    m_frmJDL_ReadPhoto.Size = m_frmParameters.g_Panel.Size;
                    m_frmJDL_ReadPhoto.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmJDL_ReadPhoto.strResponse;
                    m_frmJDL_ReadPhoto.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmJDL_ReadPhoto.Show();
                    break;
                // Get UID is the only ISO14443B Standard case that passes the config pane.
                case "ISO14443B\\Standard\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443B_GetUID);
                    m_frmISO14443B_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443B_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443B_GetUID.strResponse;
                    m_frmISO14443B_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443B_GetUID.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO14443B_GetUID.Show();
                    break;
                case "ISO14443B\\Standard\\ATTRIB":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443B_ATTRIB);
                    m_frmISO14443B_ATTRIB.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443B_ATTRIB.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443B_ATTRIB.strResponse;
                    m_frmISO14443B_ATTRIB.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443B_ATTRIB.Show();
                    break;
                case "ISO14443B\\Standard\\Deselect":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443B_Deselect);
                    m_frmISO14443B_Deselect.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443B_Deselect.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443B_Deselect.strResponse;
                    m_frmISO14443B_Deselect.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443B_Deselect.Show();
                    break;
                // This label uses the same APDU(T=CL) leaf as the ISO14443A one. Only the first
                // segment keeps the two apart.
                case "ISO14443B\\Standard\\APDU(T=CL)":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443B_APDU);
                    m_frmISO14443B_APDU.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443B_APDU.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443B_APDU.strResponse;
                    m_frmISO14443B_APDU.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443B_APDU.Show();
                    break;
                // The Temperature Log sub-branch has a single case.
                case "ISO15693\\Temperature Log\\Get Temperature":
                    m_frmParameters.g_Panel.Controls.Add(m_frmTL_GetTemperature);
                    m_frmTL_GetTemperature.Size = m_frmParameters.g_Panel.Size;
                    m_frmTL_GetTemperature.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmTL_GetTemperature.strResponse;
                    m_frmTL_GetTemperature.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmTL_GetTemperature.Show();
                    break;
                // Get UID, Stay Quiet and Read Block are the ISO15693 Standard cases that pass the
                // config pane.
                case "ISO15693\\Standard\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_GetUID);
                    m_frmISO15693_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_GetUID.strResponse;
                    m_frmISO15693_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_GetUID.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO15693_GetUID.Show();
                    break;
                case "ISO15693\\Standard\\Stay Quiet":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_StayQuiet);
                    m_frmISO15693_StayQuiet.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_StayQuiet.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_StayQuiet.strResponse;
                    m_frmISO15693_StayQuiet.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_StayQuiet.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO15693_StayQuiet.Show();
                    break;
                case "ISO15693\\Standard\\Read Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_ReadBlock);
                    m_frmISO15693_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_ReadBlock.strResponse;
                    m_frmISO15693_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_ReadBlock.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmISO15693_ReadBlock.Show();
                    break;
                // From Write Block onward, the ISO15693 Standard cases give no config pane.
                case "ISO15693\\Standard\\Write Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_WriteBlock);
                    m_frmISO15693_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_WriteBlock.strResponse;
                    m_frmISO15693_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_WriteBlock.Show();
                    break;
                case "ISO15693\\Standard\\Read Multiple Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_ReadMultipleBlcok);
                    m_frmISO15693_ReadMultipleBlcok.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_ReadMultipleBlcok.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_ReadMultipleBlcok.strResponse;
                    m_frmISO15693_ReadMultipleBlcok.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_ReadMultipleBlcok.Show();
                    break;
                case "ISO15693\\Standard\\Lock Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_LockBlock);
                    m_frmISO15693_LockBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_LockBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_LockBlock.strResponse;
                    m_frmISO15693_LockBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_LockBlock.Show();
                    break;
                case "ISO15693\\Standard\\Get Block Security Status":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_GetBlockSecurityStatus);
                    m_frmISO15693_GetBlockSecurityStatus.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_GetBlockSecurityStatus.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_GetBlockSecurityStatus.strResponse;
                    m_frmISO15693_GetBlockSecurityStatus.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_GetBlockSecurityStatus.Show();
                    break;
                // This path shows a form. The hidden test menu item calls ISO15693_ST_WriteEH on
                // the SDK itself.
                case "ISO15693\\ST M24LR\\Write EH":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO15693_ST_M24LR_WriteEH);
                    m_frmISO15693_ST_M24LR_WriteEH.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO15693_ST_M24LR_WriteEH.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO15693_ST_M24LR_WriteEH.strResponse;
                    m_frmISO15693_ST_M24LR_WriteEH.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO15693_ST_M24LR_WriteEH.Show();
                    break;
                // These paths have two segments. Get UID and Halt pass the config pane.
                case "PicoTag\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmPicoTag_GetUID);
                    m_frmPicoTag_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmPicoTag_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmPicoTag_GetUID.strResponse;
                    m_frmPicoTag_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmPicoTag_GetUID.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmPicoTag_GetUID.Show();
                    break;
                case "PicoTag\\Halt":
                    m_frmParameters.g_Panel.Controls.Add(m_frmPicoTag_Halt);
                    m_frmPicoTag_Halt.Size = m_frmParameters.g_Panel.Size;
                    m_frmPicoTag_Halt.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmPicoTag_Halt.strResponse;
                    m_frmPicoTag_Halt.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmPicoTag_Halt.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmPicoTag_Halt.Show();
                    break;
                // Read Block and Write Block in this branch pass no config pane.
                case "PicoTag\\Read Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmPicoTag_ReadBlock);
                    m_frmPicoTag_ReadBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmPicoTag_ReadBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmPicoTag_ReadBlock.strResponse;
                    m_frmPicoTag_ReadBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmPicoTag_ReadBlock.Show();
                    break;
                case "PicoTag\\Write Block":
                    m_frmParameters.g_Panel.Controls.Add(m_frmPicoTag_WriteBlock);
                    m_frmPicoTag_WriteBlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmPicoTag_WriteBlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmPicoTag_WriteBlock.strResponse;
                    m_frmPicoTag_WriteBlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmPicoTag_WriteBlock.Show();
                    break;
                // This is the only path under its top-level branch.
                case "Felica\\Get UID":
                    m_frmParameters.g_Panel.Controls.Add(m_frmFelica_GetUID);
                    m_frmFelica_GetUID.Size = m_frmParameters.g_Panel.Size;
                    m_frmFelica_GetUID.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmFelica_GetUID.strResponse;
                    m_frmFelica_GetUID.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmFelica_GetUID.Show();
                    break;
                // Config sits directly under the EV1 branch, outside its four sub-levels.
                case "ISO14443A\\Mifare Desfire EV1\\Config":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_Config);
                    m_frmDesfire_Config.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_Config.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_Config.strResponse;
                    m_frmDesfire_Config.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_Config.Show();
                    break;
                // Authenticate is one of only three cases in this family that pass the config
                // pane. The others are Select Application and Read Data.
                case "ISO14443A\\Mifare Desfire EV1\\Security Level\\Authenticate":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_Authenticate);
                    m_frmDesfire_Authenticate.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_Authenticate.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_Authenticate.strResponse;
                    m_frmDesfire_Authenticate.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_Authenticate.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmDesfire_Authenticate.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Security Level\\Change Key Settings":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ChangeKeySettings);
                    m_frmDesfire_ChangeKeySettings.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ChangeKeySettings.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ChangeKeySettings.strResponse;
                    m_frmDesfire_ChangeKeySettings.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ChangeKeySettings.Show();
                    break;
                // Change Key and Change Master Key are separate paths with separate forms.
                case "ISO14443A\\Mifare Desfire EV1\\Security Level\\Change Key":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ChangeKey);
                    m_frmDesfire_ChangeKey.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ChangeKey.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ChangeKey.strResponse;
                    m_frmDesfire_ChangeKey.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ChangeKey.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Security Level\\Change Master Key":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ChangeMasterKey);
                    m_frmDesfire_ChangeMasterKey.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ChangeMasterKey.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ChangeMasterKey.strResponse;
                    m_frmDesfire_ChangeMasterKey.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ChangeMasterKey.Show();
                    break;
                // The Key Version path opens the GetKeyVersion form.
                case "ISO14443A\\Mifare Desfire EV1\\Security Level\\Key Version":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetKeyVersion);
                    m_frmDesfire_GetKeyVersion.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetKeyVersion.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetKeyVersion.strResponse;
                    m_frmDesfire_GetKeyVersion.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetKeyVersion.Show();
                    break;
                // Select Application passes the config pane.
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Select Application":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_SelectApplication);
                    m_frmDesfire_SelectApplication.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_SelectApplication.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_SelectApplication.strResponse;
                    m_frmDesfire_SelectApplication.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_SelectApplication.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmDesfire_SelectApplication.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Create Application":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CreateApplication);
                    m_frmDesfire_CreateApplication.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CreateApplication.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CreateApplication.strResponse;
                    m_frmDesfire_CreateApplication.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CreateApplication.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Delete Application":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_DeleteApplication);
                    m_frmDesfire_DeleteApplication.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_DeleteApplication.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_DeleteApplication.strResponse;
                    m_frmDesfire_DeleteApplication.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_DeleteApplication.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Get Application IDs":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetApplicationIDs);
                    m_frmDesfire_GetApplicationIDs.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetApplicationIDs.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetApplicationIDs.strResponse;
                    m_frmDesfire_GetApplicationIDs.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetApplicationIDs.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Get Version":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetVersion);
                    m_frmDesfire_GetVersion.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetVersion.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetVersion.strResponse;
                    m_frmDesfire_GetVersion.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetVersion.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Get Key Settings":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetKeySettings);
                    m_frmDesfire_GetKeySettings.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetKeySettings.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetKeySettings.strResponse;
                    m_frmDesfire_GetKeySettings.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetKeySettings.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Free Memory":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_FreeMemory);
                    m_frmDesfire_FreeMemory.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_FreeMemory.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_FreeMemory.strResponse;
                    m_frmDesfire_FreeMemory.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_FreeMemory.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\PICC Level\\Format PICC":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_FormatPICC);
                    m_frmDesfire_FormatPICC.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_FormatPICC.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_FormatPICC.strResponse;
                    m_frmDesfire_FormatPICC.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_FormatPICC.Show();
                    break;
                // The Create Standard Data File path opens the field named
                // m_frmDesfire_CreateStdDataFile.
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Create Standard Data File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CreateStdDataFile);
                    m_frmDesfire_CreateStdDataFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CreateStdDataFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CreateStdDataFile.strResponse;
                    m_frmDesfire_CreateStdDataFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CreateStdDataFile.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Create Backup Data File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CreateBackupDataFile);
                    m_frmDesfire_CreateBackupDataFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CreateBackupDataFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CreateBackupDataFile.strResponse;
                    m_frmDesfire_CreateBackupDataFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CreateBackupDataFile.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Create Value File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CreateValueFile);
                    m_frmDesfire_CreateValueFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CreateValueFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CreateValueFile.strResponse;
                    m_frmDesfire_CreateValueFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CreateValueFile.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Create Linear Record File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CreateLinearRecordFile);
                    m_frmDesfire_CreateLinearRecordFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CreateLinearRecordFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CreateLinearRecordFile.strResponse;
                    m_frmDesfire_CreateLinearRecordFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CreateLinearRecordFile.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Create Cyclic Record File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CreateCyclicRecordFile);
                    m_frmDesfire_CreateCyclicRecordFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CreateCyclicRecordFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CreateCyclicRecordFile.strResponse;
                    m_frmDesfire_CreateCyclicRecordFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CreateCyclicRecordFile.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Get File IDs":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetFileIDs);
                    m_frmDesfire_GetFileIDs.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetFileIDs.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetFileIDs.strResponse;
                    m_frmDesfire_GetFileIDs.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetFileIDs.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Delete File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_DeleteFile);
                    m_frmDesfire_DeleteFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_DeleteFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_DeleteFile.strResponse;
                    m_frmDesfire_DeleteFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_DeleteFile.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Get File Settings":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetFileSettings);
                    m_frmDesfire_GetFileSettings.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetFileSettings.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetFileSettings.strResponse;
                    m_frmDesfire_GetFileSettings.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetFileSettings.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Application Level\\Change File Settings":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ChangeFileSettings);
                    m_frmDesfire_ChangeFileSettings.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ChangeFileSettings.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ChangeFileSettings.strResponse;
                    m_frmDesfire_ChangeFileSettings.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ChangeFileSettings.Show();
                    break;
                // Read Data is the only Data Manipulation case that passes the config pane.
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Read Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ReadData);
                    m_frmDesfire_ReadData.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ReadData.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ReadData.strResponse;
                    m_frmDesfire_ReadData.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ReadData.m_frmConfigCommand = m_frmConfigCommand;
                    m_frmDesfire_ReadData.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Write Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_WriteData);
                    m_frmDesfire_WriteData.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_WriteData.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_WriteData.strResponse;
                    m_frmDesfire_WriteData.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_WriteData.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Get Value":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_GetValue);
                    m_frmDesfire_GetValue.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_GetValue.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_GetValue.strResponse;
                    m_frmDesfire_GetValue.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_GetValue.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Credit":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_Credit);
                    m_frmDesfire_Credit.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_Credit.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_Credit.strResponse;
                    m_frmDesfire_Credit.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_Credit.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Debit":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_Debit);
                    m_frmDesfire_Debit.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_Debit.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_Debit.strResponse;
                    m_frmDesfire_Debit.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_Debit.Show();
                    break;
                // The Limited Credit path opens the field typed frmDesfire_LimitCredit.
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Limited Credit":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_LimitedCredit);
                    m_frmDesfire_LimitedCredit.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_LimitedCredit.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_LimitedCredit.strResponse;
                    m_frmDesfire_LimitedCredit.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_LimitedCredit.Show();
                    break;
                // Commit and abort are separate forms, each with its own stored response.
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Commit Transaction":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_CommitTransaction);
                    m_frmDesfire_CommitTransaction.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_CommitTransaction.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_CommitTransaction.strResponse;
                    m_frmDesfire_CommitTransaction.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_CommitTransaction.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Abort Transaction":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_AbortTransaction);
                    m_frmDesfire_AbortTransaction.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_AbortTransaction.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_AbortTransaction.strResponse;
                    m_frmDesfire_AbortTransaction.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_AbortTransaction.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Read Records":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ReadRecords);
                    m_frmDesfire_ReadRecords.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ReadRecords.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ReadRecords.strResponse;
                    m_frmDesfire_ReadRecords.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ReadRecords.Show();
                    break;
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Write Record":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_WriteRecord);
                    m_frmDesfire_WriteRecord.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_WriteRecord.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_WriteRecord.strResponse;
                    m_frmDesfire_WriteRecord.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_WriteRecord.Show();
                    break;
                // The Clear Record File path opens the field typed frmDesfire_ClearRecords.
                case "ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Clear Record File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmDesfire_ClearRecordFile);
                    m_frmDesfire_ClearRecordFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmDesfire_ClearRecordFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmDesfire_ClearRecordFile.strResponse;
                    m_frmDesfire_ClearRecordFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmDesfire_ClearRecordFile.Show();
                    break;
                // The ISO7816 paths pass no config pane.
                case "ISO7816\\Standard\\Get ATR":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO7816_GetATR);
                    m_frmISO7816_GetATR.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO7816_GetATR.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO7816_GetATR.strResponse;
                    m_frmISO7816_GetATR.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO7816_GetATR.Show();
                    break;
                case "ISO7816\\Standard\\APDU":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO7816_APDU);
                    m_frmISO7816_APDU.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO7816_APDU.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO7816_APDU.strResponse;
                    m_frmISO7816_APDU.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO7816_APDU.Show();
                    break;
                // The Special sub-branch under ISO14443A holds four paths, two of which open the
                // peer-to-peer forms.
                case "ISO14443A\\Special\\Thailand 7-11":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_Spec_Thailand711);
                    m_frmISO14443A_Spec_Thailand711.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_Spec_Thailand711.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_Spec_Thailand711.strResponse;
                    m_frmISO14443A_Spec_Thailand711.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_Spec_Thailand711.Show();
                    break;
                // This leaf name also appears under ISO14443B and ISO7816. Each full path opens a
                // different form.
                case "ISO14443A\\Special\\Pay Wave/Pass":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443A_Spec_PayWave);
                    m_frmISO14443A_Spec_PayWave.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443A_Spec_PayWave.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443A_Spec_PayWave.strResponse;
                    m_frmISO14443A_Spec_PayWave.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443A_Spec_PayWave.Show();
                    break;
                // Initiator and Target each keep their own strResponse.
                case "ISO14443A\\Special\\Peer To Peer(Initiator)":
                    m_frmParameters.g_Panel.Controls.Add(m_frmP2P_Initiator);
                    m_frmP2P_Initiator.Size = m_frmParameters.g_Panel.Size;
                    m_frmP2P_Initiator.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmP2P_Initiator.strResponse;
                    m_frmP2P_Initiator.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmP2P_Initiator.Show();
                    break;
                case "ISO14443A\\Special\\Peer To Peer(Target)":
                    m_frmParameters.g_Panel.Controls.Add(m_frmP2P_Target);
                    m_frmP2P_Target.Size = m_frmParameters.g_Panel.Size;
                    m_frmP2P_Target.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmP2P_Target.strResponse;
                    m_frmP2P_Target.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmP2P_Target.Show();
                    break;
                case "ISO14443B\\Special\\Pay Wave/Pass":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO14443B_Special_PayWave);
                    m_frmISO14443B_Special_PayWave.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO14443B_Special_PayWave.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO14443B_Special_PayWave.strResponse;
                    m_frmISO14443B_Special_PayWave.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO14443B_Special_PayWave.Show();
                    break;
                case "ISO7816\\Special\\Pay Wave/Pass":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO7816_Special_PayWave);
                    m_frmISO7816_Special_PayWave.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO7816_Special_PayWave.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO7816_Special_PayWave.strResponse;
                    m_frmISO7816_Special_PayWave.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO7816_Special_PayWave.Show();
                    break;
                // The label includes the text in parentheses, which must match exactly.
                case "ISO7816\\Special\\Debit Card(Taiwan)":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO7816_Special_Debit);
                    m_frmISO7816_Special_Debit.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO7816_Special_Debit.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO7816_Special_Debit.strResponse;
                    m_frmISO7816_Special_Debit.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO7816_Special_Debit.Show();
                    break;
                case "ISO7816\\Special\\National Health IC Card":
                    m_frmParameters.g_Panel.Controls.Add(m_frmISO7816_Special_HealthIC);
                    m_frmISO7816_Special_HealthIC.Size = m_frmParameters.g_Panel.Size;
                    m_frmISO7816_Special_HealthIC.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmISO7816_Special_HealthIC.strResponse;
                    m_frmISO7816_Special_HealthIC.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmISO7816_Special_HealthIC.Show();
                    break;
                // Only a reference to the Authenticate form is passed; that form is not added to
                // the panel. Its state is whatever it held when it was last used on its own path.
                case "ePassport\\Get MRZ":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_GetMRZ);
                    m_frmEPassport_GetMRZ.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_GetMRZ.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_GetMRZ.strResponse;
                    m_frmEPassport_GetMRZ.m_txtResponse = m_frmResponse.txtResponse;
                    // Get MRZ also gets the Authenticate form, so it can use the state held there.
                    m_frmEPassport_GetMRZ.m_objAuth = m_frmEPassport_Auth;
                    m_frmEPassport_GetMRZ.Show();
                    break;
                // The label is spelled Get Infomation. The command list must supply the same
                // spelling for this case to be reached.
                case "ePassport\\Get Infomation":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_GetInfo);
                    m_frmEPassport_GetInfo.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_GetInfo.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_GetInfo.strResponse;
                    m_frmEPassport_GetInfo.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_GetInfo.Show();
                    break;
                // This is the same instance that Get MRZ receives as m_objAuth.
                case "ePassport\\Authenticate":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_Auth);
                    m_frmEPassport_Auth.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_Auth.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_Auth.strResponse;
                    m_frmEPassport_Auth.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_Auth.Show();
                    break;
                // Each EF path opens its own form, so each keeps its own last response.
                case "ePassport\\EF.COM":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_COM);
                    m_frmEPassport_COM.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_COM.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_COM.strResponse;
                    m_frmEPassport_COM.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_COM.Show();
                    break;
                case "ePassport\\EF.DG1":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_DG1);
                    m_frmEPassport_DG1.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_DG1.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_DG1.strResponse;
                    m_frmEPassport_DG1.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_DG1.Show();
                    break;
                case "ePassport\\EF.DG2":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_DG2);
                    m_frmEPassport_DG2.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_DG2.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_DG2.strResponse;
                    m_frmEPassport_DG2.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_DG2.Show();
                    break;
                case "ePassport\\EF.DG11":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_DG11);
                    m_frmEPassport_DG11.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_DG11.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_DG11.strResponse;
                    m_frmEPassport_DG11.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_DG11.Show();
                    break;
                case "ePassport\\EF.DG12":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_DG12);
                    m_frmEPassport_DG12.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_DG12.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_DG12.strResponse;
                    m_frmEPassport_DG12.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_DG12.Show();
                    break;
                // The EF.DG13 path opens the field typed frmEPassport_DGSOD.
                case "ePassport\\EF.DG13":
                    m_frmParameters.g_Panel.Controls.Add(m_frmEPassport_DG13);
                    m_frmEPassport_DG13.Size = m_frmParameters.g_Panel.Size;
                    m_frmEPassport_DG13.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmEPassport_DG13.strResponse;
                    m_frmEPassport_DG13.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmEPassport_DG13.Show();
                    break;
                // These four paths have three segments, and the NDEF paths below have four.
                case "ISO14443A\\SRTAG\\Active Card":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_ActiveCard);
                    m_frmSRTAG_ActiveCard.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_ActiveCard.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_ActiveCard.strResponse;
                    m_frmSRTAG_ActiveCard.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_ActiveCard.Show();
                    break;
                case "ISO14443A\\SRTAG\\Select File":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_SelectFile);
                    m_frmSRTAG_SelectFile.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_SelectFile.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_SelectFile.strResponse;
                    m_frmSRTAG_SelectFile.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_SelectFile.Show();
                    break;
                case "ISO14443A\\SRTAG\\Read Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_ReadData);
                    m_frmSRTAG_ReadData.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_ReadData.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_ReadData.strResponse;
                    m_frmSRTAG_ReadData.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_ReadData.Show();
                    break;
                case "ISO14443A\\SRTAG\\Write Data":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_WriteData);
                    m_frmSRTAG_WriteData.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_WriteData.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_WriteData.strResponse;
                    m_frmSRTAG_WriteData.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_WriteData.Show();
                    break;
                // The four NDEF forms receive only the SDK and the response box.
                case "ISO14443A\\SRTAG\\NDEF\\Authentication":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_Auth);
                    m_frmSRTAG_Auth.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_Auth.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_Auth.strResponse;
                    m_frmSRTAG_Auth.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_Auth.Show();
                    break;
                case "ISO14443A\\SRTAG\\NDEF\\Lock":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_Lock);
                    m_frmSRTAG_Lock.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_Lock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_Lock.strResponse;
                    m_frmSRTAG_Lock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_Lock.Show();
                    break;
                case "ISO14443A\\SRTAG\\NDEF\\Unlock":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_Unlock);
                    m_frmSRTAG_Unlock.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_Unlock.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_Unlock.strResponse;
                    m_frmSRTAG_Unlock.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_Unlock.Show();
                    break;
                case "ISO14443A\\SRTAG\\NDEF\\Change Key":
                    m_frmParameters.g_Panel.Controls.Add(m_frmSRTAG_ChangeKey);
                    m_frmSRTAG_ChangeKey.Size = m_frmParameters.g_Panel.Size;
                    m_frmSRTAG_ChangeKey.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmSRTAG_ChangeKey.strResponse;
                    m_frmSRTAG_ChangeKey.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmSRTAG_ChangeKey.Show();
                    break;
                // A single Test path.
                case "ISO14443A\\Mifare Plus\\Test":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMifarePlus_Test);
                    m_frmMifarePlus_Test.Size = m_frmParameters.g_Panel.Size;
                    m_frmMifarePlus_Test.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMifarePlus_Test.strResponse;
                    m_frmMifarePlus_Test.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMifarePlus_Test.Show();
                    break;
                // This label is non-ASCII text compared character by character. The command list
                // must produce exactly the same characters for it to match.
                case "集佳工廠專用\\測試MP100":
                    m_frmParameters.g_Panel.Controls.Add(m_frmFactory_TestMP100);
                    m_frmFactory_TestMP100.Size = m_frmParameters.g_Panel.Size;
                    m_frmFactory_TestMP100.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmFactory_TestMP100.strResponse;
                    m_frmFactory_TestMP100.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmFactory_TestMP100.Show();
                    break;
                // The path prefix and the field name differ. Only the path string decides which
                // form opens.
                case "lorrania\\Remember Key":
                    m_frmParameters.g_Panel.Controls.Add(m_frmFenreRix_RememberKey);
                    m_frmFenreRix_RememberKey.Size = m_frmParameters.g_Panel.Size;
                    m_frmFenreRix_RememberKey.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmFenreRix_RememberKey.strResponse;
                    m_frmFenreRix_RememberKey.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmFenreRix_RememberKey.Show();
                    break;
                // This case is listed last, but order does not affect matching. Duplicate case
                // labels do not compile, so each path maps to exactly one form.
                case "ISO14443A\\Mifare Classic\\MAD\\Analyze":
                    m_frmParameters.g_Panel.Controls.Add(m_frmMAD_Analyze);
                    m_frmMAD_Analyze.Size = m_frmParameters.g_Panel.Size;
                    m_frmMAD_Analyze.m_objSDK = g_objSDK;
                    m_frmResponse.txtResponse.Text = m_frmMAD_Analyze.strResponse;
                    m_frmMAD_Analyze.m_txtResponse = m_frmResponse.txtResponse;
                    m_frmMAD_Analyze.Show();
                    break;
                 
            }
        }

        /// <summary>
        /// e.Form is compared by reference against the pane instances created in the field
        /// initializers.
        /// </summary>
        private void m_vShowFunctionMenu(object sender, Crom.Controls.Docking.FormContextMenuEventArgs e)
        {
            // The dock container raises one context-menu event for all panes. Only the logs and
            // response panes have a menu; other panes get none.
            if (e.Form == m_frmCommunicationLogs) mnuCommunicationLogs.Show((Control)e.Form, e.MenuLocation);
            // Show(Control, Point) treats MenuLocation as relative to the pane, which is cast to
            // Control to act as the menu's owner.
            if (e.Form == m_frmResponse) mnuResponse.Show((Control)e.Form, e.MenuLocation);
        }

        /// <summary>
        /// A re-add calls only dcMain.Add, with no DockForm call as in the constructor. The new
        /// handle is stored so later checks use it.
        /// </summary>
        private void mnuShowResponseWindow_Click(object sender, EventArgs e)
        {
            // A form with no parent has been closed out of the dock container, so it is added
            // again. Otherwise the existing pane is only brought to the front.
            if (m_objInfo_Response.DockableForm.Parent != null)
            {
                // IsSelected brings the existing pane forward without registering it a second
                // time.
                m_objInfo_Response.IsSelected = true;
            }
            else m_objInfo_Response = dcMain.Add(m_frmResponse, Crom.Controls.Docking.zAllowedDock.Unknown, Guid.NewGuid());
        }

        /// <summary>
        /// Hovering also rebuilds the list, so it can be current before the user clicks.
        /// </summary>
        private void mnuSerialPort_MouseHover(object sender, EventArgs e)
        {
            m_vSetupPortInfo();
        }

        private void m_vSetupPortInfo()
        {
            // The port list is rebuilt on every hover or click, so it picks up ports plugged in
            // after startup. The old items are cleared first so entries are not duplicated.
            string[] strPort = System.IO.Ports.SerialPort.GetPortNames();
            mnuOpenPort.DropDownItems.Clear();
            // Count() is the LINQ extension over the array and equals Length. With no ports the
            // item reads Open(0) and has no sub-items.
            mnuOpenPort.Text = "Open(" + strPort.Count().ToString() + ")";
            // Ports are listed in the order GetPortNames returns them.
            for (int n = 0; n < strPort.Count(); n++)
            {
                // Adding a string creates a menu item whose Text is the port name. m_vOpenPort
                // reads that text back after casting the sender.
                mnuOpenPort.DropDownItems.Add(strPort[n]);
                // The handler is attached to the item just added, which is always the last one in
                // the collection.
                mnuOpenPort.DropDownItems[mnuOpenPort.DropDownItems.Count - 1].Click += new System.EventHandler(m_vOpenPort);
            }
        }

        /// <summary>
        /// Runs when a port item is clicked and switches spMain to that port.
        /// </summary>
        private void m_vOpenPort(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to items built in
            // m_vSetupPortInfo.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            try
            {
                // Any open port is closed before PortName is changed, because SerialPort does not
                // allow renaming an open port. A failure while closing is ignored so that the open
                // attempt still runs.
                if (spMain.IsOpen) spMain.Close();
            }
            catch { }
            // If the port disappeared after the list was built, Open throws here and the catch
            // below reports it.
            try
            {
                // The menu item text is the port name taken from GetPortNames in m_vSetupPortInfo.
                spMain.PortName = item.Text;
                // Open uses whatever BaudRate was last set by the rate menu handlers or by an
                // upgrade restore.
                spMain.Open();
                // For example, COM3 at 19200 with Parity.None, 8 data bits and StopBits.One gives
                // "Port:COM3 ,Baudrate:19200 ,Parity:None ,Data bit:8 ,Stop bit:One". The enum
                // values print by name.
                labStatus.Text = "Port:" + spMain.PortName + " ,Baudrate:" + spMain.BaudRate.ToString() + " ,Parity:" + spMain.Parity + " ,Data bit:" + spMain.DataBits.ToString() + " ,Stop bit:" + spMain.StopBits;
                // Any handshake other than None, XOnXOff for example, is shown as Hardware.
                labStatus.Text += " ,HandShake:" + (spMain.Handshake == System.IO.Ports.Handshake.None ? "None" : "Hardware");
            }
            catch (Exception ex)
            {
                // Open failures, such as a busy or missing port, are shown to the user. In that
                // case the status line keeps its previous text.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clicking the Serial Port menu rebuilds the same list that hovering does.
        /// </summary>
        private void mnuSerialPort_Click(object sender, EventArgs e)
        {
            m_vSetupPortInfo();
        }

        private void mnuPortClose_Click(object sender, EventArgs e)
        {
            try
            {
                // This is wrapped so that a failure in Close does not stop the status update
                // below.
                spMain.Close();
            }
            catch { }
            // The status reads Port Closed whether or not Close threw.
            labStatus.Text = "Port Closed";
        }

        private void mnuClearLogs_Click(object sender, EventArgs e)
        {
            // Both the SDK log and the text box are cleared. UART_RX and UART_TX rewrite the box
            // from the SDK log, so clearing only the box would not last.
            if (g_objSDK == null) return;
            m_frmCommunicationLogs.txtCommunicationLogs.Text = "";
            g_objSDK.CommunicationLogs = "";
        }

        

        private void mnu19200_Click(object sender, EventArgs e)
        {
            // The three rate items are kept as a radio group by hand. Each handler unchecks the
            // other two, so exactly one stays checked.
            mnu9600.Checked = false;
            mnu19200.Checked = true;
            mnu115200.Checked = false;
            // On an open port, SerialPort applies the new rate at once.
            spMain.BaudRate = 19200;
            // The baud rate is stored even when the port is closed and takes effect on the next
            // open. The status line is refreshed only while the port is open.
            if (spMain.IsOpen == false) return;
            // This uses the same status format as m_vOpenPort, so the line shows the new rate.
            labStatus.Text = "Port:" + spMain.PortName + " ,Baudrate:" + spMain.BaudRate.ToString() + " ,Parity:" + spMain.Parity + " ,Data bit:" + spMain.DataBits.ToString() + " ,Stop bit:" + spMain.StopBits;
            labStatus.Text += " ,HandShake:" + (spMain.Handshake == System.IO.Ports.Handshake.None ? "None" : "Hardware");
        }

        /// <summary>
        /// Same steps as mnu19200_Click, with 9600 as the rate.
        /// </summary>
        private void mnu9600_Click(object sender, EventArgs e)
        {
            mnu9600.Checked = true;
            mnu19200.Checked = false;
            mnu115200.Checked = false;
            spMain.BaudRate = 9600;
            if (spMain.IsOpen == false) return;
            labStatus.Text = "Port:" + spMain.PortName + " ,Baudrate:" + spMain.BaudRate.ToString() + " ,Parity:" + spMain.Parity + " ,Data bit:" + spMain.DataBits.ToString() + " ,Stop bit:" + spMain.StopBits;
            labStatus.Text += " ,HandShake:" + (spMain.Handshake == System.IO.Ports.Handshake.None ? "None" : "Hardware");
        }

        /// <summary>
        /// Same steps as mnu19200_Click, with 115200 as the rate.
        /// </summary>
        private void mnu115200_Click(object sender, EventArgs e)
        {
            mnu9600.Checked = false;
            mnu19200.Checked = false;
            mnu115200.Checked = true;
            spMain.BaudRate = 115200;
            if (spMain.IsOpen == false) return;
            labStatus.Text = "Port:" + spMain.PortName + " ,Baudrate:" + spMain.BaudRate.ToString() + " ,Parity:" + spMain.Parity + " ,Data bit:" + spMain.DataBits.ToString() + " ,Stop bit:" + spMain.StopBits;
            labStatus.Text += " ,HandShake:" + (spMain.Handshake == System.IO.Ports.Handshake.None ? "None" : "Hardware");
        }

        private void commandListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same re-add-or-select rule applies here. A re-added form uses
            // zAllowedDock.Unknown, not the docking it was given at startup.
            if (m_objInfo_CommandList.DockableForm.Parent != null)
            {
                // Selecting the existing pane avoids a second registration.
                m_objInfo_CommandList.IsSelected = true;
            }
            else m_objInfo_CommandList = dcMain.Add(m_frmCommandList, Crom.Controls.Docking.zAllowedDock.Unknown, Guid.NewGuid());
        }

        /// <summary>
        /// The parameters pane follows the same rule. A re-add stores the new handle so later
        /// clicks test the right registration.
        /// </summary>
        private void parameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_objInfo_Parameters.DockableForm.Parent != null)
            {
                m_objInfo_Parameters.IsSelected = true;
            }
            else m_objInfo_Parameters = dcMain.Add(m_frmParameters, Crom.Controls.Docking.zAllowedDock.Unknown, Guid.NewGuid());
        }

        /// <summary>
        /// The log pane follows the same rule and is re-added with Unknown rather than the
        /// Vertically used at startup.
        /// </summary>
        private void communicationLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_objInfo_CommunicationLogs.DockableForm.Parent != null)
            {
                m_objInfo_CommunicationLogs.IsSelected = true;
            }
            else m_objInfo_CommunicationLogs = dcMain.Add(m_frmCommunicationLogs, Crom.Controls.Docking.zAllowedDock.Unknown, Guid.NewGuid());
        }

        /// <summary>
        /// g_objSDK is used without a null check. It is set in the constructor before any menu can
        /// be clicked.
        /// </summary>
        private void getVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler is removed before it is added, so repeated menu clicks leave only one
            // subscription. Without this, one reply would open the version dialog once for each
            // click.
            g_objSDK.DataReceive -= new EventHandler(WhenGotVersionMsg);
            g_objSDK.DataReceive += new EventHandler(WhenGotVersionMsg);
            // The reply arrives through the DataReceive event and is handled in WhenGotVersionMsg,
            // not here.
            g_objSDK.General_GetFirmwareVersion();
        }

        /// <summary>
        /// This runs on DataReceive after UART_RX, because it was subscribed later.
        /// </summary>
        private void WhenGotVersionMsg(object sender, EventArgs e)
        {
            string strFirmware = "";
            // This is a one-shot handler, so it unsubscribes itself before anything else. It is
            // unsubscribed even on the early returns, so a reply that does not match is simply
            // dropped, and later received data does not open the version dialog.
            g_objSDK.DataReceive -= new EventHandler(WhenGotVersionMsg);

            // RxData is read once into a local, so all the checks and the decode use the same
            // array.
            byte[] ucBackData = g_objSDK.RxData;
            if (ucBackData == null) return;
            if (ucBackData.Length <= 0) return;
            // A reply of 6 bytes or fewer holds no version text. Returning here also keeps the
            // byte checks below inside the buffer.
            if (ucBackData.Length <= 6) return;
            // Processing continues only when indexes 3 to 5 hold exactly 00, 01, 01. For example,
            // a 10-byte reply with 0x02 at index 4 stops at the next check.
            if (ucBackData[3] != 0x00) return;
            if (ucBackData[4] != 0x01) return;
            if (ucBackData[5] != 0x01) return;

            // The earlier returns already guarantee these three bytes, so this test always passes
            // once reached.
            if (ucBackData[3] == 0x00 && ucBackData[4] == 0x01 && ucBackData[5] == 0x01)
            {
                // The byte at index 2 is read as a length that covers the three bytes at 3..5 plus
                // the text, so the text length is that value minus 3. For example, a value of 0x0B
                // gives 8 ASCII characters starting at index 6. A length byte below 3, or one that
                // reaches past the end of the buffer, makes GetString throw.
                strFirmware = System.Text.Encoding.ASCII.GetString(ucBackData, 6, ucBackData[2] - 3);
                // A new dialog is created for each matching reply.
                frmFirmwareVersion frmVersion = new frmFirmwareVersion();
                frmVersion.g_strFirmware = strFirmware;
                // ShowDialog(this) makes the main window the owner and blocks this handler until
                // the dialog closes.
                frmVersion.ShowDialog(this);
            }
        }

        /// <summary>
        /// Chooses between the USB and serial upgrade forms.
        /// </summary>
        private void mnuUpgrade_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // An upgrade needs an open serial port or an active USB connection. If neither is
            // present the handler returns before showing the file dialog.
            if (spMain.IsOpen == false)
            {
                // With the port closed and USB off, the handler returns. With the port open or USB
                // on, it continues to the file picker.
                if (g_objSDK.bUSBStates == false)
                {
                    return;
                }
            }

            // The filter limits the picker to .bin files. Choosing Cancel ends the handler.
            dlg.Filter = "Firmware File|*.bin";
            if (dlg.ShowDialog() != DialogResult.OK) return;

            // USB takes priority: if the USB state is set, the USB upgrade form is used even when
            // the serial port is also open.
            if (g_objSDK.bUSBStates == true)
            {
                frmFirmwareUpgradeUSB frmUpgrade = new frmFirmwareUpgradeUSB();
                frmUpgrade.g_strFlilName = dlg.FileName;
                // The USB form receives the shared SDK rather than spMain.
                frmUpgrade.g_objSDK = g_objSDK;
                // ShowDialog blocks, so the log clearing and the USB reconnect run only after the
                // upgrade window closes.
                frmUpgrade.ShowDialog();

                // The USB upgrade path clears the logs and then reconnects over USB once the
                // dialog closes. The serial path restores the baud rate instead.
                g_objSDK.CommunicationLogs = "";
                m_frmCommunicationLogs.txtCommunicationLogs.Text = "";

                g_objSDK.ConnectToDeviceByUSB();
            }
            else
            {
                frmFirmwareUpgrade frmUpgrade = new frmFirmwareUpgrade();
                // UART receive events are stopped while the upgrade dialog drives spMain directly.
                // Otherwise the SDK would consume or log the transfer bytes. The events are
                // restarted only after the modal dialog returns.
                g_objSDK.StopUartReceiveEvent();
                // spYModem receives the same SerialPort object, not a copy, so anything the dialog
                // changes on it stays on spMain.
                frmUpgrade.spYModem = this.spMain;
                frmUpgrade.g_strFlilName = dlg.FileName;
                // The upgrade dialog may change the port's baud rate, so the current rate is saved
                // here and restored after the dialog closes.
                int nRecordBuardrate = this.spMain.BaudRate;
                frmUpgrade.ShowDialog();
                // Receive events restart here whether the upgrade finished or was cancelled, since
                // no dialog result is read.
                g_objSDK.StartUartReceiveEvent();

                // The log is cleared on both sides, in the SDK buffer and in the text box. UART_RX
                // and UART_TX copy the SDK buffer back into the text box, so clearing only the
                // text box would bring the old text back.
                g_objSDK.CommunicationLogs = "";
                m_frmCommunicationLogs.txtCommunicationLogs.Text = "";

                // This restores the rate saved before the upgrade, so later commands use the rate
                // the user picked in the menu.
                spMain.BaudRate = nRecordBuardrate;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new About dialog is created each time and shown modally.
            frmAbout dlg = new frmAbout();
            dlg.ShowDialog();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only the response pane is copied. For example, "A\nB" becomes "A\r\nB" on Windows
            // before it goes to the clipboard.
            string strData = m_frmResponse.txtResponse.Text;
            // Bare line feeds are turned into the platform newline so the pasted text keeps its
            // line breaks in other programs.
            strData = strData.Replace("\n", System.Environment.NewLine);
            // Clipboard.SetText refuses an empty text, so an empty pane copies nothing.
            if (strData != "") Clipboard.SetText(strData);
        }

        private void mnuTCPConnect_Click(object sender, EventArgs e)
        {
            // The dialog receives the shared SDK. g_bResult, g_strMessage and g_strTrigger are
            // read back from it after it closes.
            frmTCPConnection dlg = new frmTCPConnection();
            dlg.g_objSDK = g_objSDK;
            dlg.ShowDialog();
            // The failure message appears only when the dialog reports that OK was pressed.
            // Cancelling leaves the status line unchanged.
            if (dlg.g_bResult) labStatus.Text = "Connected to " + dlg.g_strMessage;
            else if (dlg.g_strTrigger == "OK") labStatus.Text = "Connect Fail";
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both the network and USB connections are closed on exit, whichever one was in use.
            g_objSDK.Disconnect();
            // Both disconnect calls run on every close, even when only one link, or none, was
            // opened.
            g_objSDK.DisconnectToDeviceByUSB();
        }

        private void mnuTCPDisconnect_Click(object sender, EventArgs e)
        {
            // Only the network link is closed here. The serial and USB links stay as they are.
            g_objSDK.Disconnect();
            labStatus.Text = "Socket Closed";
        }

        /// <summary>
        /// The boot loader upgrade runs only over an open serial port.
        /// </summary>
        private void mnuBornBootLoader_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The boot loader upgrade is offered over serial only. Without an open port nothing
            // happens.
            if (spMain.IsOpen == false) return;

            dlg.Filter = "Firmware File|*.bin";
            // Choosing Cancel in the file dialog ends the handler before receive events are
            // paused.
            if (dlg.ShowDialog() != DialogResult.OK) return;


            frmBootUpgrade frmUpgrade = new frmBootUpgrade();
            // This mirrors the serial firmware upgrade: SDK receive events are paused while the
            // boot upgrade dialog owns spMain.
            g_objSDK.StopUartReceiveEvent();
            // spModem receives the same SerialPort instance, so port changes made by the dialog
            // show up on spMain.
            frmUpgrade.spModem = this.spMain;
            frmUpgrade.g_strFlilName = dlg.FileName;
            // The rate is saved before ShowDialog and written back after it.
            int nRecordBuardrate = this.spMain.BaudRate;
            frmUpgrade.ShowDialog();
            // Receive events restart right after the dialog returns, before the rate and parity
            // are reset.
            g_objSDK.StartUartReceiveEvent();

            g_objSDK.CommunicationLogs = "";
            m_frmCommunicationLogs.txtCommunicationLogs.Text = "";

            // Baud rate and parity are both reset after the boot loader dialog closes. Only the
            // baud rate is restored to the saved value; parity is forced to None.
            spMain.BaudRate = nRecordBuardrate;
            spMain.Parity = System.IO.Ports.Parity.None;
        }

        /// <summary>
        /// Pin changes on spMain reach this handler and are ignored.
        /// </summary>
        private void spMain_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Communication File|*.txt";
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // This writes the text box, not the SDK log, so text prepended by the timer is saved
            // too. An existing file with the chosen name is overwritten.
            File.WriteAllText(dlg.FileName, m_frmCommunicationLogs.txtCommunicationLogs.Text);
        }

        /// <summary>
        /// For example, with m_strWiegand holding "ABC" and the log holding "X", the log becomes
        /// "ABC", a newline, then "X". The cross-thread flag set below is static, so it stays off
        /// for every control in the process after the first run.
        /// </summary>
        private void m_objTimer_Elapsed(object source, ElapsedEventArgs e)
        {
            // The timer is stopped first so the buffered text is prepended only once for each
            // start.
            m_objTimer.Stop();
            // This handler runs on a thread-pool thread because System.Timers.Timer raises Elapsed
            // outside the UI thread. Turning off the cross-thread check lets it write to the text
            // box without an exception.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The buffered text is placed above the current log, so the newest entry shows first.
            // The buffer is then emptied.
            m_frmCommunicationLogs.txtCommunicationLogs.Text = m_strWiegand + System.Environment.NewLine + m_frmCommunicationLogs.txtCommunicationLogs.Text;
            // Resetting after the write keeps the same text from being prepended again on a later
            // start.
            m_strWiegand = "";
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log text is copied as it is, with none of the newline conversion the response
            // copy does. An empty pane copies nothing.
            if (m_frmCommunicationLogs.txtCommunicationLogs.Text != "") Clipboard.SetText(m_frmCommunicationLogs.txtCommunicationLogs.Text);
        }

        private void configToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The TCP config dialog gets no SDK reference, unlike frmTCPConnection.
            frmTCPConfig dlg = new frmTCPConfig();
            dlg.ShowDialog();
        }

        private void mnuUSBConnect_Click(object sender, EventArgs e)
        {
            // The returned bool alone decides the status text.
            bool bResult = g_objSDK.ConnectToDeviceByUSB();
            if (bResult) labStatus.Text = "USB Connected";
            else labStatus.Text = "USB Connect Fail";
        }

        private void mnuUSBDisconnect_Click(object sender, EventArgs e)
        {
            // The status reads USB Disconnected without checking any result.
            g_objSDK.DisconnectToDeviceByUSB();
            labStatus.Text = "USB Disconnected";
        }

        private void monitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The monitor receives the shared SDK and runs as a modal dialog, so the main window
            // waits for it.
            frmTemperatureMonitor frmMonitor = new frmTemperatureMonitor();
            frmMonitor.g_objSDK = g_objSDK;
            frmMonitor.ShowDialog();
        }

        /// <summary>
        /// Any reply to this call arrives through DataReceive, so in this class only UART_RX shows
        /// it, in the log pane.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The test menu item is hidden in the designer. Clicking it sends a single fixed
            // argument.
            g_objSDK.ISO15693_ST_WriteEH(0xFC);
        }

        

        
    }
}

// Part of the reader stand-in (see Program.cs): the Mifare Desfire EV1 card (the ISO14443A card on
// the reader): its PICC and applications with their key settings, keys and key versions, the free
// memory, the selected application and the key it is authenticated with. Its files are in
// Reader.DesfireFiles.cs.
using System.Collections.Generic;
using System.Linq;

namespace ReaderStandIn
{
    /// <summary>
    /// The PICC (AID 000000) or an application of the Desfire card: its key settings, its 16-byte
    /// keys (all zero when made) with their versions, the card memory it takes, and its files:
    /// those that a transaction changes have their changed copy in Pending until it ends.
    /// </summary>
    class DesfireApplication
    {
        public byte[] AID;
        public byte KeySettings;
        public byte[][] Keys;
        public byte[] KeyVersions;
        public int Memory;
        public Dictionary<byte, DesfireFile> Files = new Dictionary<byte, DesfireFile>();
        public Dictionary<byte, DesfireFile> Pending = new Dictionary<byte, DesfireFile>();

        public DesfireApplication(byte[] byAID, byte byKeySettings, int iKeys)
        {
            AID = byAID;
            KeySettings = byKeySettings;
            Keys = new byte[iKeys][];
            for (int i = 0; i < iKeys; i++) Keys[i] = new byte[16];
            KeyVersions = new byte[iKeys];
            Memory = 32 + 16 * iKeys;
        }
    }

    partial class Reader
    {
        // The card's own status codes, sent in the reply's data byte with status DESFIRE_ERROR.
        const byte DF_OUT_OF_EEPROM = 0x0E, DF_INTEGRITY_ERROR = 0x1E, DF_NO_SUCH_KEY = 0x40, DF_PERMISSION_DENIED = 0x9D,
            DF_PARAMETER_ERROR = 0x9E, DF_APPLICATION_NOT_FOUND = 0xA0, DF_AUTHENTICATION_ERROR = 0xAE, DF_COUNT_ERROR = 0xCE,
            DF_DUPLICATE_ERROR = 0xDE;
        // Bytes free on the formatted card (8 KB) and the most applications it holds.
        const int DESFIRE_MEMORY = 7936, DESFIRE_APPLICATIONS = 28;

        // Item 0 is the PICC, with the PICC master key and settings; the applications follow it.
        private List<DesfireApplication> m_lstDesfire = new List<DesfireApplication> { new DesfireApplication(new byte[3], 0x0F, 1) };
        private DesfireApplication m_objDesfireSelected;
        // The selected application's key the last Authenticate succeeded with, -1 for none.
        private int m_iDesfireAuthKey = -1;
        private byte[] m_byDesfireBatch = { 0xBA, 0x34, 0x49, 0x21, 0x50 };

        private void AddDesfire()
        {
            m_objDesfireSelected = m_lstDesfire[0];
            AddDesfireCommand(0x0A, DesfireAuthenticate);
            AddDesfireCommand(0x54, DesfireChangeKeySettings);
            AddDesfireCommand(0xC4, DesfireChangeKey);
            AddDesfireCommand(0x64, DesfireGetKeyVersion);
            AddDesfireCommand(0x5A, DesfireSelectApplication);
            AddDesfireCommand(0xCA, DesfireCreateApplication);
            AddDesfireCommand(0xDA, DesfireDeleteApplication);
            AddDesfireCommand(0x6A, DesfireGetApplicationIDs);
            AddDesfireCommand(0x6E, DesfireFreeMemory);
            AddDesfireCommand(0x45, DesfireGetKeySettings);
            AddDesfireCommand(0xFC, DesfireFormatPICC);
            AddDesfireCommand(0x60, DesfireGetVersion);
            AddDesfireFiles();
        }

        /// <summary>
        /// A Desfire command has the card's own command code under category 0x06; a halted card
        /// answers none.
        /// </summary>
        private void AddDesfireCommand(byte byCommand, Command fnCommand)
        {
            m_dicCommand[0x0600 | byCommand] = (d, r) => m_bActive_A ? fnCommand(d, r) : NO_CARD;
        }

        private static byte DesfireError(List<byte> lstReply, byte byCode)
        {
            lstReply.Add(byCode);
            return DESFIRE_ERROR;
        }

        /// <summary>
        /// Whether the selected level's key settings allow the command freely (bit 1 directory list,
        /// bit 2 create/delete) or the session is authenticated with its master key.
        /// </summary>
        private bool DesfireFreeOrMasterKey(byte bySettingsBit)
        {
            return (m_objDesfireSelected.KeySettings & bySettingsBit) != 0 || m_iDesfireAuthKey == 0;
        }

        private DesfireApplication FindDesfireApplication(byte[] byAID)
        {
            return m_lstDesfire.FirstOrDefault(a => a.AID.SequenceEqual(byAID));
        }

        /// <summary>
        /// Key number and key; a failed Authenticate leaves the card unauthenticated.
        /// </summary>
        private byte DesfireAuthenticate(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 17) return PARAMETER_ERROR;
            m_iDesfireAuthKey = -1;
            if (byData[0] >= m_objDesfireSelected.Keys.Length) return DesfireError(lstReply, DF_NO_SUCH_KEY);
            if (!m_objDesfireSelected.Keys[byData[0]].SequenceEqual(byData.Skip(1))) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            m_iDesfireAuthKey = byData[0];
            return OK;
        }

        /// <summary>
        /// Needs the selected level's master key and its settings' bit 3 (configuration changeable).
        /// </summary>
        private byte DesfireChangeKeySettings(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 1) return PARAMETER_ERROR;
            if (m_iDesfireAuthKey != 0) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            if ((m_objDesfireSelected.KeySettings & 0x08) == 0) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            m_objDesfireSelected.KeySettings = byData[0];
            return OK;
        }

        /// <summary>
        /// Key number, new key, its version and, when the key is not the authenticated one, its old
        /// key. The master key needs itself and settings bit 0; another key needs the key that the
        /// settings' high nibble names (E: the key itself, F: none). Changing the authenticated key
        /// ends the authentication.
        /// </summary>
        private byte DesfireChangeKey(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 18 && byData.Length != 34) return PARAMETER_ERROR;
            DesfireApplication objApp = m_objDesfireSelected;
            int iKey = byData[0], iAccess = objApp.KeySettings >> 4;
            if (iKey >= objApp.Keys.Length) return DesfireError(lstReply, DF_NO_SUCH_KEY);
            if (m_iDesfireAuthKey < 0) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            bool bAllowed = iKey == 0 ? m_iDesfireAuthKey == 0 && (objApp.KeySettings & 0x01) != 0
                : iAccess != 0x0F && m_iDesfireAuthKey == (iAccess == 0x0E ? iKey : iAccess);
            if (!bAllowed) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (iKey != m_iDesfireAuthKey && (byData.Length != 34 || !objApp.Keys[iKey].SequenceEqual(byData.Skip(18))))
                return DesfireError(lstReply, DF_INTEGRITY_ERROR);
            objApp.Keys[iKey] = byData.Skip(1).Take(16).ToArray();
            objApp.KeyVersions[iKey] = byData[17];
            if (iKey == m_iDesfireAuthKey) m_iDesfireAuthKey = -1;
            return OK;
        }

        private byte DesfireGetKeyVersion(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 1) return PARAMETER_ERROR;
            if (byData[0] >= m_objDesfireSelected.Keys.Length) return DesfireError(lstReply, DF_NO_SUCH_KEY);
            lstReply.Add(m_objDesfireSelected.KeyVersions[byData[0]]);
            return OK;
        }

        /// <summary>
        /// AID 000000 selects the PICC level; any select ends the authentication and aborts the
        /// transaction.
        /// </summary>
        private byte DesfireSelectApplication(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 3) return PARAMETER_ERROR;
            DesfireApplication objApp = FindDesfireApplication(byData);
            if (objApp == null) return DesfireError(lstReply, DF_APPLICATION_NOT_FOUND);
            m_objDesfireSelected.Pending.Clear();
            m_objDesfireSelected = objApp;
            m_iDesfireAuthKey = -1;
            return OK;
        }

        /// <summary>
        /// AID, key settings, number of keys (1 to 14). At the PICC level, with the PICC master key
        /// unless the PICC settings' bit 2 (free create) is set.
        /// </summary>
        private byte DesfireCreateApplication(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 5) return PARAMETER_ERROR;
            if (m_objDesfireSelected != m_lstDesfire[0]) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (!DesfireFreeOrMasterKey(0x04)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            byte[] byAID = byData.Take(3).ToArray();
            if (byData[4] < 1 || byData[4] > 14 || byAID.All(b => b == 0)) return DesfireError(lstReply, DF_PARAMETER_ERROR);
            if (FindDesfireApplication(byAID) != null) return DesfireError(lstReply, DF_DUPLICATE_ERROR);
            if (m_lstDesfire.Count > DESFIRE_APPLICATIONS) return DesfireError(lstReply, DF_COUNT_ERROR);
            DesfireApplication objApp = new DesfireApplication(byAID, byData[3], byData[4]);
            if (objApp.Memory > DesfireFreeBytes()) return DesfireError(lstReply, DF_OUT_OF_EEPROM);
            m_lstDesfire.Add(objApp);
            return OK;
        }

        /// <summary>
        /// Needs the PICC master key, or the application's own master key while it is selected;
        /// deleting the selected application goes back to the PICC level.
        /// </summary>
        private byte DesfireDeleteApplication(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 3) return PARAMETER_ERROR;
            DesfireApplication objApp = FindDesfireApplication(byData);
            if (objApp == null || objApp == m_lstDesfire[0]) return DesfireError(lstReply, DF_APPLICATION_NOT_FOUND);
            if (m_iDesfireAuthKey != 0 || (m_objDesfireSelected != m_lstDesfire[0] && m_objDesfireSelected != objApp))
                return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            m_lstDesfire.Remove(objApp);
            if (m_objDesfireSelected != objApp) return OK;
            m_objDesfireSelected = m_lstDesfire[0];
            m_iDesfireAuthKey = -1;
            return OK;
        }

        /// <summary>
        /// At the PICC level, with the PICC master key unless its settings' bit 1 (free directory
        /// list) is set; 3 bytes an application.
        /// </summary>
        private byte DesfireGetApplicationIDs(byte[] byData, List<byte> lstReply)
        {
            if (m_objDesfireSelected != m_lstDesfire[0]) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (!DesfireFreeOrMasterKey(0x02)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            foreach (DesfireApplication objApp in m_lstDesfire.Skip(1)) lstReply.AddRange(objApp.AID);
            return OK;
        }

        private int DesfireFreeBytes()
        {
            return (int)(DESFIRE_MEMORY - m_lstDesfire.Skip(1).Sum(a => a.Memory + a.Files.Values.Sum(f => f.Memory)));
        }

        /// <summary>
        /// 3 bytes, low byte first.
        /// </summary>
        private byte DesfireFreeMemory(byte[] byData, List<byte> lstReply)
        {
            int iFree = DesfireFreeBytes();
            lstReply.AddRange(new[] { (byte)iFree, (byte)(iFree >> 8), (byte)(iFree >> 16) });
            return OK;
        }

        /// <summary>
        /// The selected level's key settings and number of keys; with its master key unless the
        /// settings' bit 1 is set.
        /// </summary>
        private byte DesfireGetKeySettings(byte[] byData, List<byte> lstReply)
        {
            if (!DesfireFreeOrMasterKey(0x02)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            lstReply.Add(m_objDesfireSelected.KeySettings);
            lstReply.Add((byte)m_objDesfireSelected.Keys.Length);
            return OK;
        }

        /// <summary>
        /// At the PICC level with the PICC master key: deletes every application and frees their
        /// memory; the PICC key and settings stay.
        /// </summary>
        private byte DesfireFormatPICC(byte[] byData, List<byte> lstReply)
        {
            if (m_objDesfireSelected != m_lstDesfire[0]) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (m_iDesfireAuthKey != 0) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            m_lstDesfire.RemoveRange(1, m_lstDesfire.Count - 1);
            return OK;
        }

        /// <summary>
        /// Hardware and software information (vendor, type, subtype, major, minor, storage size,
        /// protocol), the UID, batch number, production week and year.
        /// </summary>
        private byte DesfireGetVersion(byte[] byData, List<byte> lstReply)
        {
            lstReply.AddRange(new byte[] { 0x04, 0x01, 0x01, 0x01, 0x00, 0x1A, 0x05 });
            lstReply.AddRange(new byte[] { 0x04, 0x01, 0x01, 0x01, 0x04, 0x1A, 0x05 });
            lstReply.AddRange(m_byUID_A);
            lstReply.AddRange(m_byDesfireBatch);
            lstReply.AddRange(new byte[] { 0x24, 0x15 });
            return OK;
        }
    }
}

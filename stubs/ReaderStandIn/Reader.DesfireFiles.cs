// Part of the reader stand-in (see Program.cs): the files of the Desfire card's selected
// application (Reader.Desfire.cs), their access rights and the transaction that backup, value and
// record files change in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReaderStandIn
{
    /// <summary>
    /// A file of a Desfire application: its type (0 standard data, 1 backup data, 2 value, 3 linear
    /// record, 4 cyclic record), communication mode, access rights (read/write and change key in the
    /// first byte, read and write key in the second) and contents: the data, the value with its
    /// limits, or the records, oldest first.
    /// </summary>
    class DesfireFile
    {
        public byte Type, Mode;
        public byte[] Access;
        public byte[] Data;
        public int Lower, Upper, Value;
        // Limited Credit may give back at most what the last committed debits took.
        public bool LimitedCredit;
        public int LimitedCreditValue, Debited;
        public int RecordSize, MaxRecords;
        public List<byte[]> Records = new List<byte[]>();
        // The last record was begun in this transaction; Write Record goes on writing it.
        public bool RecordOpen;

        /// <summary>
        /// The card memory it takes, in blocks of 32 bytes; a backup file keeps its data twice.
        /// </summary>
        public long Memory
        {
            get
            {
                long lBytes = Type == 2 ? 4 : Type == 1 ? 2L * Data.Length : Type == 0 ? Data.Length : (long)RecordSize * MaxRecords;
                return (lBytes + 31) / 32 * 32;
            }
        }

        public DesfireFile Copy()
        {
            DesfireFile objCopy = (DesfireFile)MemberwiseClone();
            objCopy.Data = Data == null ? null : (byte[])Data.Clone();
            objCopy.Records = Records.Select(r => (byte[])r.Clone()).ToList();
            return objCopy;
        }
    }

    partial class Reader
    {
        const byte DF_NO_CHANGES = 0x0C, DF_LENGTH_ERROR = 0x7E, DF_BOUNDARY_ERROR = 0xBE, DF_FILE_NOT_FOUND = 0xF0;
        // The access rights, by their place in the file's access bytes; key E is free access, F none.
        const int RIGHT_READWRITE = 0, RIGHT_CHANGE = 1, RIGHT_READ = 2, RIGHT_WRITE = 3;
        // The file types a command works on, one bit a type.
        const int DATA_FILES = 0x03, VALUE_FILES = 0x04, RECORD_FILES = 0x18;
        // The most data bytes that a reply frame holds.
        const int DESFIRE_MAX_REPLY = 252;

        private void AddDesfireFiles()
        {
            AddDesfireCommand(0x6F, DesfireGetFileIDs);
            AddDesfireCommand(0xF5, DesfireGetFileSettings);
            AddDesfireCommand(0x5F, DesfireChangeFileSettings);
            AddDesfireCommand(0xCD, (d, r) => DesfireCreateDataFile(d, r, 0));
            AddDesfireCommand(0xCB, (d, r) => DesfireCreateDataFile(d, r, 1));
            AddDesfireCommand(0xCC, DesfireCreateValueFile);
            AddDesfireCommand(0xC1, (d, r) => DesfireCreateRecordFile(d, r, 3));
            AddDesfireCommand(0xC0, (d, r) => DesfireCreateRecordFile(d, r, 4));
            AddDesfireCommand(0xDF, DesfireDeleteFile);
            AddDesfireCommand(0xBD, DesfireReadData);
            AddDesfireCommand(0x3D, DesfireWriteData);
            AddDesfireCommand(0x6C, DesfireGetValue);
            AddDesfireCommand(0x0C, DesfireCredit);
            AddDesfireCommand(0xDC, DesfireDebit);
            AddDesfireCommand(0x1C, DesfireLimitedCredit);
            AddDesfireCommand(0x3B, DesfireWriteRecord);
            AddDesfireCommand(0xBB, DesfireReadRecords);
            AddDesfireCommand(0xEB, DesfireClearRecordFile);
            AddDesfireCommand(0xC7, DesfireCommitTransaction);
            AddDesfireCommand(0xA7, DesfireAbortTransaction);
        }

        private static int Int24(byte[] byData, int iIndex)
        {
            return byData[iIndex] | (byData[iIndex + 1] << 8) | (byData[iIndex + 2] << 16);
        }

        private static int Right(DesfireFile objFile, int iRight)
        {
            return (objFile.Access[iRight / 2] >> (iRight % 2 == 0 ? 4 : 0)) & 0x0F;
        }

        /// <summary>
        /// Finds the selected application's file that the data's first byte names, for a command
        /// of iLength data bytes on the file types in iTypes that one of the rights allows. A
        /// command that changes a backup, value or record file gets the file's copy in the
        /// transaction, or a new copy that DesfireChanged puts in the transaction once the change
        /// is made.
        /// </summary>
        private byte DesfireFileFor(byte[] byData, int iLength, int iTypes, bool bChange, List<byte> lstReply, out DesfireFile objFile, params int[] iRights)
        {
            objFile = null;
            if (byData.Length < iLength) return PARAMETER_ERROR;
            DesfireApplication objApp = m_objDesfireSelected;
            if (!objApp.Files.TryGetValue(byData[0], out objFile)) return DesfireError(lstReply, DF_FILE_NOT_FOUND);
            if (((iTypes >> objFile.Type) & 1) == 0) return DesfireError(lstReply, DF_PARAMETER_ERROR);
            DesfireFile objFound = objFile;
            if (!iRights.Any(i => Right(objFound, i) == 0x0E || Right(objFound, i) == m_iDesfireAuthKey)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            if (!bChange || objFile.Type == 0) return OK;
            if (!objApp.Pending.TryGetValue(byData[0], out objFile)) objFile = objFound.Copy();
            return OK;
        }

        /// <summary>
        /// A change that the card made puts the file's copy in the transaction; a refused one
        /// leaves the transaction as it was.
        /// </summary>
        private byte DesfireChanged(byte[] byData, DesfireFile objFile, byte byStatus)
        {
            if (byStatus == OK && objFile.Type != 0) m_objDesfireSelected.Pending[byData[0]] = objFile;
            return byStatus;
        }

        private byte DesfireGetFileIDs(byte[] byData, List<byte> lstReply)
        {
            if (!DesfireFreeOrMasterKey(0x02)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            lstReply.AddRange(m_objDesfireSelected.Files.Keys.OrderBy(b => b));
            return OK;
        }

        /// <summary>
        /// The type and access rights, then a data file's size (and a standard file's mode), a value
        /// file's limits, value and whether Limited Credit is on, or a record file's record size,
        /// most records and records held, numbers in 3 or 4 bytes, low byte first.
        /// </summary>
        private byte DesfireGetFileSettings(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            if (byData.Length != 1) return PARAMETER_ERROR;
            if (!DesfireFreeOrMasterKey(0x02)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            if (!m_objDesfireSelected.Files.TryGetValue(byData[0], out objFile)) return DesfireError(lstReply, DF_FILE_NOT_FOUND);
            lstReply.Add(objFile.Type);
            lstReply.AddRange(objFile.Access);
            if (objFile.Type < 2) lstReply.AddRange(BitConverter.GetBytes(objFile.Data.Length).Take(3));
            if (objFile.Type == 0) lstReply.Add(objFile.Mode);
            if (objFile.Type == 2)
            {
                foreach (int iValue in new[] { objFile.Lower, objFile.Upper, objFile.Value }) lstReply.AddRange(BitConverter.GetBytes(iValue));
                lstReply.Add((byte)(objFile.LimitedCredit ? 1 : 0));
            }
            if (objFile.Type > 2)
                foreach (int iValue in new[] { objFile.RecordSize, objFile.MaxRecords, objFile.Records.Count }) lstReply.AddRange(BitConverter.GetBytes(iValue).Take(3));
            return OK;
        }

        /// <summary>
        /// File number, mode and access rights; with the key of the change right.
        /// </summary>
        private byte DesfireChangeFileSettings(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            if (byData.Length != 4) return PARAMETER_ERROR;
            if (!m_objDesfireSelected.Files.TryGetValue(byData[0], out objFile)) return DesfireError(lstReply, DF_FILE_NOT_FOUND);
            int iChange = Right(objFile, RIGHT_CHANGE);
            if (iChange == 0x0F) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (iChange != 0x0E && iChange != m_iDesfireAuthKey) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            objFile.Mode = byData[1];
            objFile.Access = new[] { byData[2], byData[3] };
            return OK;
        }

        /// <summary>
        /// A new file, numbered 0 to 31, in an application (not at the PICC level), with its master
        /// key unless the settings' bit 2 (free create/delete) is set; it must fit the free memory.
        /// </summary>
        private byte DesfireCreateFile(byte[] byData, List<byte> lstReply, DesfireFile objFile)
        {
            DesfireApplication objApp = m_objDesfireSelected;
            if (objApp == m_lstDesfire[0]) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (!DesfireFreeOrMasterKey(0x04)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            if (byData[0] > 31) return DesfireError(lstReply, DF_PARAMETER_ERROR);
            if (objApp.Files.ContainsKey(byData[0])) return DesfireError(lstReply, DF_DUPLICATE_ERROR);
            if (objFile.Memory > DesfireFreeBytes()) return DesfireError(lstReply, DF_OUT_OF_EEPROM);
            objFile.Mode = byData[1];
            objFile.Access = new[] { byData[2], byData[3] };
            objApp.Files[byData[0]] = objFile;
            return OK;
        }

        /// <summary>
        /// Settings, then the size in 3 bytes.
        /// </summary>
        private byte DesfireCreateDataFile(byte[] byData, List<byte> lstReply, byte byType)
        {
            if (byData.Length != 7) return PARAMETER_ERROR;
            return DesfireCreateFile(byData, lstReply, new DesfireFile { Type = byType, Data = new byte[Int24(byData, 4)] });
        }

        /// <summary>
        /// Settings, then the lower limit, upper limit and value in 4 bytes and whether Limited
        /// Credit is on; the value must lie within the limits.
        /// </summary>
        private byte DesfireCreateValueFile(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 17) return PARAMETER_ERROR;
            DesfireFile objFile = new DesfireFile { Type = 2, Lower = BitConverter.ToInt32(byData, 4), Upper = BitConverter.ToInt32(byData, 8),
                Value = BitConverter.ToInt32(byData, 12), LimitedCredit = byData[16] != 0 };
            if (objFile.Lower > objFile.Upper || objFile.Value < objFile.Lower || objFile.Value > objFile.Upper) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            return DesfireCreateFile(byData, lstReply, objFile);
        }

        /// <summary>
        /// Settings, then the record size and most records in 3 bytes; a cyclic file keeps one of
        /// its records free for writing, so it needs at least 2.
        /// </summary>
        private byte DesfireCreateRecordFile(byte[] byData, List<byte> lstReply, byte byType)
        {
            if (byData.Length != 10) return PARAMETER_ERROR;
            DesfireFile objFile = new DesfireFile { Type = byType, RecordSize = Int24(byData, 4), MaxRecords = Int24(byData, 7) };
            if (objFile.RecordSize == 0 || objFile.MaxRecords < (byType == 4 ? 2 : 1)) return DesfireError(lstReply, DF_PARAMETER_ERROR);
            return DesfireCreateFile(byData, lstReply, objFile);
        }

        /// <summary>
        /// With the master key unless the settings' bit 2 (free create/delete) is set.
        /// </summary>
        private byte DesfireDeleteFile(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 1) return PARAMETER_ERROR;
            DesfireApplication objApp = m_objDesfireSelected;
            if (!DesfireFreeOrMasterKey(0x04)) return DesfireError(lstReply, DF_AUTHENTICATION_ERROR);
            if (!objApp.Files.Remove(byData[0])) return DesfireError(lstReply, DF_FILE_NOT_FOUND);
            objApp.Pending.Remove(byData[0]);
            return OK;
        }

        /// <summary>
        /// File number, offset and length; a backup file gives what was last committed.
        /// </summary>
        private byte DesfireReadData(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 7, DATA_FILES, false, lstReply, out objFile, RIGHT_READ, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            int iOffset = Int24(byData, 1), iLength = Int24(byData, 4);
            if (iOffset + iLength > objFile.Data.Length) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            if (iLength > DESFIRE_MAX_REPLY) return DesfireError(lstReply, DF_LENGTH_ERROR);
            lstReply.AddRange(objFile.Data.Skip(iOffset).Take(iLength));
            return OK;
        }

        /// <summary>
        /// File number, offset, length and the data.
        /// </summary>
        private byte DesfireWriteData(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 7, DATA_FILES, true, lstReply, out objFile, RIGHT_WRITE, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            int iOffset = Int24(byData, 1), iLength = Int24(byData, 4);
            if (byData.Length != 7 + iLength) return DesfireError(lstReply, DF_LENGTH_ERROR);
            if (iOffset + iLength > objFile.Data.Length) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            Array.Copy(byData, 7, objFile.Data, iOffset, iLength);
            return DesfireChanged(byData, objFile, OK);
        }

        /// <summary>
        /// The committed value, in 4 bytes.
        /// </summary>
        private byte DesfireGetValue(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 1, VALUE_FILES, false, lstReply, out objFile, RIGHT_READ, RIGHT_WRITE, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            lstReply.AddRange(BitConverter.GetBytes(objFile.Value));
            return OK;
        }

        /// <summary>
        /// Credit, Debit and Limited Credit take the file number and amount: the value in the
        /// transaction moves by the amount and must stay within the limits.
        /// </summary>
        private byte DesfireChangeValue(DesfireFile objFile, long lAmount, List<byte> lstReply)
        {
            long lValue = objFile.Value + lAmount;
            if (lValue < objFile.Lower || lValue > objFile.Upper) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            objFile.Value = (int)lValue;
            return OK;
        }

        private byte DesfireCredit(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 5, VALUE_FILES, true, lstReply, out objFile, RIGHT_READWRITE);
            return byStatus != OK ? byStatus : DesfireChanged(byData, objFile, DesfireChangeValue(objFile, BitConverter.ToInt32(byData, 1), lstReply));
        }

        private byte DesfireDebit(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 5, VALUE_FILES, true, lstReply, out objFile, RIGHT_READ, RIGHT_WRITE, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            int iAmount = BitConverter.ToInt32(byData, 1);
            byStatus = DesfireChangeValue(objFile, -(long)iAmount, lstReply);
            if (byStatus == OK) objFile.Debited += iAmount;
            return DesfireChanged(byData, objFile, byStatus);
        }

        /// <summary>
        /// Only on a file made with Limited Credit on, and at most what the last committed debits
        /// took; it can be used once, also within one transaction.
        /// </summary>
        private byte DesfireLimitedCredit(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 5, VALUE_FILES, true, lstReply, out objFile, RIGHT_WRITE, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            int iAmount = BitConverter.ToInt32(byData, 1);
            if (!objFile.LimitedCredit) return DesfireError(lstReply, DF_PERMISSION_DENIED);
            if (iAmount > objFile.LimitedCreditValue) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            byStatus = DesfireChangeValue(objFile, iAmount, lstReply);
            if (byStatus == OK) objFile.LimitedCreditValue = 0;
            return DesfireChanged(byData, objFile, byStatus);
        }

        /// <summary>
        /// File number, offset in the record, length and the data. The first write of a
        /// transaction begins a new record: a full linear file takes none, a full cyclic file drops
        /// its oldest.
        /// </summary>
        private byte DesfireWriteRecord(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 7, RECORD_FILES, true, lstReply, out objFile, RIGHT_WRITE, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            int iOffset = Int24(byData, 1), iLength = Int24(byData, 4);
            if (byData.Length != 7 + iLength) return DesfireError(lstReply, DF_LENGTH_ERROR);
            if (iOffset + iLength > objFile.RecordSize) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            if (!objFile.RecordOpen)
            {
                if (objFile.Type == 3 && objFile.Records.Count == objFile.MaxRecords) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
                if (objFile.Type == 4 && objFile.Records.Count == objFile.MaxRecords - 1) objFile.Records.RemoveAt(0);
                objFile.Records.Add(new byte[objFile.RecordSize]);
                objFile.RecordOpen = true;
            }
            Array.Copy(byData, 7, objFile.Records[objFile.Records.Count - 1], iOffset, iLength);
            return DesfireChanged(byData, objFile, OK);
        }

        /// <summary>
        /// File number, offset and number of records, of the committed records: offset 0 is the
        /// newest, and the records come oldest first.
        /// </summary>
        private byte DesfireReadRecords(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 7, RECORD_FILES, false, lstReply, out objFile, RIGHT_READ, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            int iOffset = Int24(byData, 1), iRecords = Int24(byData, 4), iCount = objFile.Records.Count;
            if (iOffset + iRecords > iCount) return DesfireError(lstReply, DF_BOUNDARY_ERROR);
            if (iRecords * objFile.RecordSize > DESFIRE_MAX_REPLY) return DesfireError(lstReply, DF_LENGTH_ERROR);
            foreach (byte[] byRecord in objFile.Records.Skip(iCount - iOffset - iRecords).Take(iRecords)) lstReply.AddRange(byRecord);
            return OK;
        }

        private byte DesfireClearRecordFile(byte[] byData, List<byte> lstReply)
        {
            DesfireFile objFile;
            byte byStatus = DesfireFileFor(byData, 1, RECORD_FILES, true, lstReply, out objFile, RIGHT_READWRITE);
            if (byStatus != OK) return byStatus;
            objFile.Records.Clear();
            objFile.RecordOpen = false;
            return DesfireChanged(byData, objFile, OK);
        }

        /// <summary>
        /// The transaction's copies become the files, with the files' own mode and access rights,
        /// which Change File Settings may have changed since; what a Debit took may come back by
        /// Limited Credit.
        /// </summary>
        private byte DesfireCommitTransaction(byte[] byData, List<byte> lstReply)
        {
            DesfireApplication objApp = m_objDesfireSelected;
            if (objApp.Pending.Count == 0) return DesfireError(lstReply, DF_NO_CHANGES);
            foreach (KeyValuePair<byte, DesfireFile> objPending in objApp.Pending)
            {
                DesfireFile objFile = objPending.Value;
                objFile.Mode = objApp.Files[objPending.Key].Mode;
                objFile.Access = objApp.Files[objPending.Key].Access;
                if (objFile.Debited > 0) objFile.LimitedCreditValue = objFile.Debited;
                objFile.Debited = 0;
                objFile.RecordOpen = false;
                objApp.Files[objPending.Key] = objFile;
            }
            objApp.Pending.Clear();
            return OK;
        }

        private byte DesfireAbortTransaction(byte[] byData, List<byte> lstReply)
        {
            if (m_objDesfireSelected.Pending.Count == 0) return DesfireError(lstReply, DF_NO_CHANGES);
            m_objDesfireSelected.Pending.Clear();
            return OK;
        }
    }
}

namespace TelvaRia
{
    /// <summary>
    /// Names of status byte 5 of a reader reply, as the panels read it; 1 is success.
    /// </summary>
    public enum Card_Result : byte
    {
        Success = 0x01
    }

    public class cls_ISO
    {
        public enum ERR_CODE : byte
        {
            MI_OK = 0x01,
            NAK = 0x09
        }
    }

    public enum FUNCTION_ERROR_CODE_INFO
    {
        RESPONSE_SUCCESS = 0x01,
        DESFIRE_ERROR_CODE = 0x15
    }
}

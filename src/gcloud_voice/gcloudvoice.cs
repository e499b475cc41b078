/*
 * Three plain C# enumerations with no serialization attributes, so only their integer values carry
 * meaning when cast or compared.
 */
namespace gcloud_voice
{
    /// <summary>
    /// Success is 0, and every failure lies in a band starting one above a multiple of 0x1000:
    /// 0x1001–0x100C, 0x2001–0x2004, 0x3001–0x300A, 0x5001–0x5003, 0x6001 and 0x7001.
    /// </summary>
    public enum GCloudVoiceErr
    {
        GCLOUD_VOICE_SUCC = 0,
        GCLOUD_VOICE_PARAM_NULL = 4097,
        GCLOUD_VOICE_NEED_SETAPPINFO = 4098,
        GCLOUD_VOICE_INIT_ERR = 4099,
        GCLOUD_VOICE_RECORDING_ERR = 4100,
        GCLOUD_VOICE_POLL_BUFF_ERR = 4101,
        GCLOUD_VOICE_MODE_STATE_ERR = 4102,
        GCLOUD_VOICE_PARAM_INVALID = 4103,
        GCLOUD_VOICE_OPENFILE_ERR = 4104,
        GCLOUD_VOICE_NEED_INIT = 4105,
        GCLOUD_VOICE_ENGINE_ERR = 4106,
        GCLOUD_VOICE_POLL_MSG_PARSE_ERR = 4107,
        GCLOUD_VOICE_POLL_MSG_NO = 4108,
        GCLOUD_VOICE_REALTIME_STATE_ERR = 8193,
        GCLOUD_VOICE_JOIN_ERR = 8194,
        GCLOUD_VOICE_QUIT_ROOMNAME_ERR = 8195,
        GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR = 8196,
        GCLOUD_VOICE_AUTHKEY_ERR = 12289,
        GCLOUD_VOICE_PATH_ACCESS_ERR = 12290,
        GCLOUD_VOICE_PERMISSION_MIC_ERR = 12291,
        GCLOUD_VOICE_NEED_AUTHKEY = 12292,
        GCLOUD_VOICE_UPLOAD_ERR = 12293,
        GCLOUD_VOICE_HTTP_BUSY = 12294,
        GCLOUD_VOICE_DOWNLOAD_ERR = 12295,
        GCLOUD_VOICE_SPEAKER_ERR = 12296,
        GCLOUD_VOICE_TVE_PLAYSOUND_ERR = 12297,
        GCLOUD_VOICE_AUTHING = 12298,
        GCLOUD_VOICE_INTERNAL_TVE_ERR = 20481,
        GCLOUD_VOICE_INTERNAL_VISIT_ERR = 20482,
        GCLOUD_VOICE_INTERNAL_USED = 20483,
        GCLOUD_VOICE_BADSERVER = 24577,
        GCLOUD_VOICE_STTING = 28673,
    }
    /// <summary>
    /// RealTime, Messages and Translation take 0, 1 and 2 implicitly, and HIGHQUALITY is set to 4,
    /// leaving 3 without a member.
    /// </summary>
    public enum GCloudVoiceMode
    {
        RealTime,
        Messages,
        Translation,
        HIGHQUALITY = 4,
    }
    /// <summary>
    /// AUDIENCE takes 2 by following ANCHOR. No member is 0, so default(GCloudVoiceRole) matches no
    /// named role.
    /// </summary>
    public enum GCloudVoiceRole
    {
        ANCHOR = 1,
        AUDIENCE
    }
}


/*
 * Byte enums naming server request modes, request parameter names, file parameters and file types,
 * each with NONE as the zero default. Member casing is mixed, and any ToString call keeps it
 * exactly as written, for example userID and Bundle.
 */
namespace Mimenia.SDK.Networking {
    /// <summary>
    /// Model working
    /// </summary>
    public enum ServerModeName : byte
    {
        NONE,
        SAVE,
        PROFILE,
        DROP,
        FILE,

        CLOUD
    }


    /// <summary>
    /// Parameters names
    /// </summary>
    public enum StoreParamName : byte
    {
        NONE,

        userID,

        MODE,
		FOLDER,
        Bundle,
        Platform,
        AppVersion,
        URL,

        Level,
    }

    public enum FileParam : byte {
        NONE,

        PERCENT,
        WIDTH,
        HEIGHT,
        FILETYPE,
        CHECK,
        URL,
        LINK,
        DESCR,
        TIME
    }

    public enum FileType : byte {

        NONE,

        TEXT,
        PICTURE,
        SETTINGS 
    }
}

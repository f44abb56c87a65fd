// Stands in for the enums of CAPICOM (Microsoft's COM signing library, not served): only the members
// Navigator.Common calls, with CAPICOM's values.
namespace CAPICOM
{
    public enum CAPICOM_STORE_LOCATION
    {
        CAPICOM_LOCAL_MACHINE_STORE = 1,
        CAPICOM_CURRENT_USER_STORE = 2
    }

    public enum CAPICOM_STORE_OPEN_MODE
    {
        CAPICOM_STORE_OPEN_READ_ONLY = 0
    }

    public enum CAPICOM_ATTRIBUTE
    {
        CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME = 0
    }

    public enum CAPICOM_ENCODING_TYPE
    {
        CAPICOM_ENCODE_ANY = -1
    }

    public enum CAPICOM_SIGNED_DATA_VERIFY_FLAG
    {
        CAPICOM_VERIFY_SIGNATURE_ONLY = 0
    }
}

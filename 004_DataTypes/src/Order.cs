/*
 * Byte-sized codes for an output file's format and its receiver kind.
 */
namespace DataTypes
{
    public enum OUTPUTFILETYPE : byte { TXT = 1, ISO }
    public enum RECIEVERTYPE : byte { FundHouse = 1, Custodian, ESBBUS, ETOBI }
}

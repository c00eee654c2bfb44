/*
 * Gathers fixed lower-case string constants used as tag names when data is stored and loaded.
 * Collection names come first, then item properties, template and public flags, range and operand
 * names, input and output lists, and message fields.
 */
using System;

namespace DataLib
{
    /// <summary>
    /// As const fields, these values are copied into each calling assembly at compile time, so an
    /// edit reaches another assembly only after it is rebuilt.
    /// </summary>
    public static class LoadStoreConst
    {
        /// <summary>
        /// Collection and item names come in plural and singular pairs, such as Devices with Device
        /// and SMSes with SMS.
        /// </summary>
        public const string Field = "field";
        public const string Devices = "devices";
        public const string Device = "device";
        public const string Variables = "variables";
        public const string Variable = "variable";
        public const string Timers = "timers";
        public const string Timer = "timer";
        public const string SMSes = "smses";
        public const string SMS = "sms";
        public const string Keys = "keys";
        public const string Key = "key";

        public const string Name = "name";
        public const string Comment = "comment";
        public const string Address = "address";
        public const string SlotAddress = "slotaddress";
        public const string DataType = "datatype";
        public const string FieldType = "fieldtype";

        public const string Interface = "interface";
        public const string Type = "type";
        public const string Id = "id";
        public const string Frequency = "frequency";     

        /// <summary>
        /// The stored values drop the Is prefix, so the tag text differs from the constant's name.
        /// </summary>
        public const string IsTemplate = "template";
        public const string IsPublic = "public";

        public const string A = "a";
        public const string B = "b";
        public const string Min = "min";
        public const string Max = "max";

        public const string Outputs = "outputs";
        public const string Output = "output";
        public const string Inputs = "inputs";
        public const string Input = "input";

        public const string Message = "message";
        /// <summary>
        /// PhoneNumber maps to the shorter tag phone.
        /// </summary>
        public const string PhoneNumber = "phone";

        public const string RegH = "regh";
        public const string RegL = "regl";
    }
}

// SKELETON – replaced by the driver stand-in (signatures only, every call fails).
using System;
using LanguageLib;

namespace spiderprotocol
{
    public class PLC_SPIDER_API
    {
        public delegate byte[] ChangePassword();
        public ChangePassword ChangePasswordMethod;
        public byte[] Password;
        public char PlcInterface;
        public int PortNum;
        public string PlcIpAddress;
        public int PlcIpPort;
        public string PCIpAddress;
        public int PCIpPort;
        public int PlcTimeWaitAnswer;
        public int PlcNumberTryConnection;
        public string ErrorMessage;

        bool Fail() { ErrorMessage = LangErrorMessages.PORT_connection_failed; return false; }
        public bool GetInfo(string file) { return Fail(); }
        public void Close() { }
        public int GetState() { Fail(); return -1; }
        public bool SetStartState() { return Fail(); }
        public bool SetPauseState() { return Fail(); }
        public bool SetStopState() { return Fail(); }
        public bool SetLogic(string file) { return Fail(); }
        public bool GetLogic(string file) { return Fail(); }
        public bool GetNodeList(string file) { return Fail(); }
        public bool GetZipConf(string file) { return Fail(); }
        public bool GetEthernetConfig(string file) { return Fail(); }
        public bool Reset() { return Fail(); }
        public bool ResetTFD() { return Fail(); }
        public bool ClearAllWIndex() { return Fail(); }
        public bool SetFirmware(string file) { return Fail(); }
        public bool GetFirmware(string file) { return Fail(); }
        public bool WriteFirmware() { return Fail(); }
        public bool SetSysTime(DateTime time) { return Fail(); }
        public DateTime GetSysTime() { Fail(); return DateTime.MinValue; }
        public int GetNewDeviceID() { Fail(); return 0; }
        public long GetNewDeviceMAC() { Fail(); return 0; }
        public bool SetDeviceAddress(int iface, int address) { return Fail(); }
        public int GetNodeVar(int iface, int address, int field) { Fail(); return -1; }
        public bool SetNodeVar(int iface, int address, int field, int value) { return Fail(); }
        public int GetSpiderIntVar(int address) { Fail(); return -1; }
        public double GetSpiderFltVar(int address) { Fail(); return -1; }
        public bool SetSpiderIntVar(int address, int value) { return Fail(); }
        public bool SetSpiderFltVar(int address, double value) { return Fail(); }
    }
}

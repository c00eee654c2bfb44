/*
 * Wraps the Spider controller driver and keeps what it reports about the controller: availability
 * flags (pio, rtc, modem, lan, flash) and the start and count of the integer, float and timer
 * areas. UpdateSpiderInfo applies default ranges, asks the driver to write PLC_Info.dat, then
 * parses key=value lines from that file. The read-only properties expose the result until the next
 * call. Before the first call all ranges read zero and all flags false. DeviceTypeArray is an
 * XML-serializable list of device types. The two log methods append to, or restart, a text file in
 * the working directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using spiderprotocol;

namespace DataLib
{
    /// <summary>
    /// Вспомогательный класс для работы с Spider-контроллером
    /// </summary>
    public class Service
    {
        /// <summary>
        /// COM-порт Spider'а
        /// </summary>
        public int PortNum;

        /// <summary>
        /// Драйвер Spider'а
        /// </summary>
        public PLC_SPIDER_API PLCDriver;

        /// <summary>
        /// Конструктор
        /// </summary>
        public Service()
        {
            // One driver instance is created here and reused by every UpdateSpiderInfo call;
            // PortNum keeps its default of 0 unless assigned.
            PLCDriver = new PLC_SPIDER_API();
            DeviceTypeArray = new ArrayList();
            // Ranges start at zero; the real or default values appear only after UpdateSpiderInfo.
            _int_count = 0;
            _int_start = 0;
            _flt_count = 0;
            _flt_start = 0;
            _tmr_count = 0;
            _tmr_start = 0;
        }

        /// <summary>
        /// Метод, обновляющий информацию о Spider'е
        /// </summary>
        public void UpdateSpiderInfo()
        {
            // Defaults are set before the driver call, so they remain when GetInfo fails or the
            // file omits a key. For example, the integer area is addresses 1000 to 1399 (start
            // 1000, count 400). Flags are not reset, so a failed call keeps the previous flags.
            _int_start = 1000;
            _int_count = 400;
            _flt_start = 2000;
            _flt_count = 100;
            _tmr_start = 3000;
            _tmr_count = 100;
            
            // GetInfo is given a relative file name, which resolves against the current working
            // directory; the file is read only when the call returns true.
            if (PLCDriver.GetInfo("PLC_Info.dat"))
            {
                // The reader is closed after the last line, so the next GetInfo can write the file.
                StreamReader SR = new StreamReader("PLC_Info.dat");
                // The first line must equal the header exactly, or no line is parsed and the
                // defaults stand.
                if (SR.ReadLine() == "[SPIDER PLC]")
                {
                    // Every following line is tested against the keys in a fixed order, and the
                    // first key found wins. The value is cut at a fixed offset equal to the key's
                    // length, counted from the start of the line.
                    string str = SR.ReadLine();
                    while (str != null)
                    {
                        if (str.Contains("pio="))
                        {
                            // Contains matches the key anywhere in the line, but the offset still
                            // counts from the line start. A flag is true only for exactly "true"
                            // (case-sensitive); anything else makes it false.
                            _pio_enabled = (str.Substring(4) == "true") ? true : false;
                        }
                        else
                        {
                            if (str.Contains("rtc="))
                            {
                                _rtc_enabled = (str.Substring(4) == "true") ? true : false;
                            }
                            else
                            {
                                if (str.Contains("modem="))
                                {
                                    _modem_enabled = (str.Substring(6) == "true") ? true : false;
                                }
                                else
                                {
                                    if (str.Contains("lan="))
                                    {
                                        _lan_enabled = (str.Substring(4) == "true") ? true : false;
                                    }
                                    else
                                    {
                                        if (str.Contains("flash="))
                                        {
                                            _flash_enabled = (str.Substring(6) == "true") ? true : false;
                                        }
                                        else
                                        {
                                            if (str.Contains("int_start="))
                                            {
                                                try
                                                {
                                                    // Offset 10 skips "int_start=", so "int_start=1200"
                                                    // yields 1200. An empty or non-numeric value such as
                                                    // "int_start=abc" throws, and the catch stores -1
                                                    // rather than keeping the default.
                                                    _int_start = Convert.ToInt32(str.Substring(10));
                                                }
                                                catch
                                                {
                                                    _int_start = -1;
                                                }
                                            }
                                            else
                                            {
                                                if (str.Contains("int_count="))
                                                {
                                                    try
                                                    {
                                                        // Same parsing as int_start: offset 10 skips
                                                        // "int_count=", and an unparsable value becomes -1.
                                                        _int_count = Convert.ToInt32(str.Substring(10));
                                                    }
                                                    catch
                                                    {
                                                        _int_count = -1;
                                                    }
                                                }
                                                else
                                                {
                                                    if (str.Contains("float_start="))
                                                    {
                                                        try
                                                        {
                                                            // The file key is float_start, and offset 12 is
                                                            // exactly its length including '='.
                                                            _flt_start = Convert.ToInt32(str.Substring(12));
                                                        }
                                                        catch
                                                        {
                                                            _flt_start = -1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (str.Contains("float_count="))
                                                        {
                                                            try
                                                            {
                                                                _flt_count = Convert.ToInt32(str.Substring(12));
                                                            }
                                                            catch
                                                            {
                                                                _flt_count = -1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (str.Contains("timer_start="))
                                                            {
                                                                try
                                                                {
                                                                    // Offset 12 matches "timer_start=" and
                                                                    // "timer_count=" alike.
                                                                    _tmr_start = Convert.ToInt32(str.Substring(12));
                                                                }
                                                                catch
                                                                {
                                                                    _tmr_start = -1;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Lines with no known key fall through every test
                                                                // and are ignored.
                                                                if (str.Contains("timer_count="))
                                                                {
                                                                    try
                                                                    {
                                                                        _tmr_count = Convert.ToInt32(str.Substring(12));
                                                                    }
                                                                    catch
                                                                    {
                                                                        _tmr_count = -1;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reading continues until ReadLine returns null at the end of the file.
                        str = SR.ReadLine();
                    }
                }
                SR.Close();
            }
        }

        /// <summary>
        /// Доступно ли использование RTC в контроллере 
        /// </summary>
        public bool rtc_enabled
        {
            get
            {
                // The flags have no setter. They change only in UpdateSpiderInfo when the file
                // contains their key.
                return _rtc_enabled;
            }
        }

        /// <summary>
        /// Доступно ли использование дискретного ввода-вывода в контроллере 
        /// </summary>
        public bool pio_enabled
        {
            get
            {
                return _pio_enabled;
            }
        }

        /// <summary>
        /// Доступна ли карта fkash-памяти в контроллере
        /// </summary>
        public bool flash_enabled
        {
            get
            {
                return _flash_enabled;
            }
        }
        
        /// <summary>
        /// Доступно ли провадное или беспроводное соединение с модемом
        /// </summary>
        public bool modem_enabled
        {
            get
            {
                return _modem_enabled;
            }
        }
        
        /// <summary>
        /// Доступно ли проводное соединение
        /// </summary>
        public bool lan_enabled
        {
            get
            {
                return _lan_enabled;
            }
        }

        /// <summary>
        /// Начало области целочисленных переменных
        /// </summary>
        public int INT_start
        {
            get
            {
                // This value, and each start and count below, can be -1 after an unparsable line
                // in the info file.
                return _int_start;
            }
        }

        /// <summary>
        /// Количество целочисленных переменных
        /// </summary>
        public int INT_count
        {
            get
            {
                return _int_count;
            }
        }

        /// <summary>
        /// Начало области вещественных переменных
        /// </summary>
        public int FLT_start
        {
            get
            {
                return _flt_start;
            }
        }

        /// <summary>
        /// Количество вещественных переменных
        /// </summary>
        public int FLT_count
        {
            get
            {
                return _flt_count;
            }
        }

        /// <summary>
        /// Начало области таймеров
        /// </summary>
        public int TMR_start
        {
            get
            {
                return _tmr_start;
            }
        }

        /// <summary>
        /// Количество таймеров
        /// </summary>
        public int TMR_count
        {
            get
            {
                return _tmr_count;
            }
        }

        /// <summary>
        /// Коллекция базовых типов устройств
        /// </summary>
        [XmlArray("types"), XmlArrayItem("type", typeof(DeviceType))]
        public ArrayList DeviceTypeArray
        {
            // Serialized as a "types" element holding "type" items. The constructor supplies an
            // empty list, and the setter stores whatever list it is given.
            get
            {
                return _DeviceTypeArray;
            }
            set
            {
                _DeviceTypeArray = value;
            }
        }

        private ArrayList _DeviceTypeArray;
        
        /// <summary>
        /// Доступно ли использование RTC в контроллере 
        /// </summary>
        private bool _rtc_enabled;
        
        /// <summary>
        /// Доступно ли использование дискретного ввода-вывода в контроллере
        /// </summary>
        private bool _pio_enabled;

        /// <summary>
        /// Доступна ли карта flash-памяти в контроллере
        /// </summary>
        private bool _flash_enabled;
        
        /// <summary>
        /// Доступно ли провадное или беспроводное соединение с модемом
        /// </summary>
        private bool _modem_enabled;

        /// <summary>
        /// Доступно ли проводное соединение
        /// </summary>
        private bool _lan_enabled;
        
        /// <summary>
        /// Начало области целочисленных переменных
        /// </summary>
        private int _int_start;

        /// <summary>
        /// Количество целочисленных переменных
        /// </summary>
        private int _int_count;

        /// <summary>
        /// Начало области вещественных переменных
        /// </summary>
        private int _flt_start;

        /// <summary>
        /// Количество вещественных переменных
        /// </summary>
        private int _flt_count;

        /// <summary>
        /// Начало области таймеров
        /// </summary>
        private int _tmr_start;

        /// <summary>
        /// Количество таймеров
        /// </summary>
        private int _tmr_count;

        /// <summary>
        /// Записать информацию о действии в лог
        /// </summary>
        /// <param name="source">Источник сообщения</param>
        /// <param name="message">Текст сообщения</param>
        public void LogAddMessage(object source, string message)
        {
            // Opens in append mode, creating the file if absent. Each entry is one line with the
            // current local time, the source's text form and the message, e.g. "[time] -
            // src:[Form1]  msg:[saved]".
            StreamWriter SW = new StreamWriter("CONF_logfile.txt", true);
            SW.WriteLine("[" + DateTime.Now + "] - src:[" + source + "]  msg:[" + message + "]");
            SW.Close();
        }

        /// <summary>
        /// Очистить файл логирования
        /// </summary>
        public void LogClear()
        {
            // Opening without append truncates the file. The header is written without a line
            // break, so the first entry appended afterwards continues on the same line.
            StreamWriter SW = new StreamWriter("CONF_logfile.txt");
            SW.Write("[" + DateTime.Now + "] - NEW LOG");
            SW.Close();         
        }

    }
}

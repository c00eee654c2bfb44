using System;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий введённый пользователем объект - дата/время
    /// </summary>
    public class SpiderDateTime
    {
        /// <summary>
        /// Устанавливает значение часа в поле '_Hour'
        /// </summary>
        public string Hour
        {
            get
            {
                return _Hour;
            }
            set
            {
                _Hour = value;
            }
        }

        /// <summary>
        /// Устанавливает значение минут в поле '_Minute'
        /// </summary>
        public string Minute
        {
            get
            {
                return _Minute;
            }
            set
            {
                _Minute = value;
            }
        }

        /// <summary>
        /// Устанавливает значение секунд в поле '_Second'
        /// </summary>
        public string Second
        {
            get
            {
                return _Second;
            }
            set
            {
                _Second = value;
            }
        }

        /// <summary>
        /// Устанавливает значение день месяца в поле '_Day'
        /// </summary>
        public string Day
        {
            get
            {
                return _Day;
            }
            set
            {
                _Day = value;
            }
        }

        /// <summary>
        /// Устанавливает значение месяца в поле '_Month'
        /// </summary>
        public string Month
        {
            get
            {
                return _Month;
            }
            set
            {
                _Month = value;
            }
        }

        /// <summary>
        /// Устанавливает значение года в поле '_Year'
        /// </summary>
        public string Year
        {
            get
            {
                return _Year;
            }
            set
            {
                try
                {
                    // Keeps only the last two digits: "2014" becomes "14", "7" stays "7", and "-1"
                    // stays "-1" because -1 % 100 is -1.
                    _Year = Convert.ToString(Convert.ToInt32(value) % 100);
                }
                catch
                {
                    // A non-numeric year is kept as entered so the user input is not lost.
                    _Year = value;
                }
            }
        }

        /// <summary>
        /// Устанавливает значение дня недели в поле '_DayOfWeek'
        /// </summary>
        public string DayOfWeek
        {
            get
            {
                return _DayOfWeek;
            }
            set
            {
                _DayOfWeek = value;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SpiderDateTime()
        {
            // "-1" marks a part as not set; GetString skips such parts.
            _Day = "-1";
            _DayOfWeek = "-1";
            _Hour = "-1";
            _Minute = "-1";
            _Month = "-1";
            _Second = "-1";
            _Year = "-1";
        }
       
        /// <summary>
        /// Получить информацию в виде строки
        /// </summary>
        public string GetString()
        {
            // Builds "dd.mm.yy:hh:mm:ss" from the set parts only, e.g. Day "5", Hour "12", Minute
            // "30" give "5:12:30"; if the date parts are set the separator between date and time
            // is ":" too.
            string _result = "";

            // Values are printed as stored, without zero padding.
            if (Day != "-1")
            {
                _result += Day;
            }
            if (Month != "-1")
            {
                if (_result != "")
                {
                    _result += ".";
                }
                _result += Month;
            }
            if (Year != "-1")
            {
                if (_result != "")
                {
                    _result += ".";
                }
                _result += Year;
            }
            if (Hour != "-1")
            {
                if (_result != "")
                {
                    _result += ":";
                }
                _result += Hour;
            }
            if (Minute != "-1")
            {
                if (_result != "")
                {
                    _result += ":";
                }
                _result += Minute;
            }
            if (Second != "-1")
            {
                if (_result != "")
                {
                    _result += ":";
                }
                _result += Second;
            }

            // Returns an empty string when every part is "-1"; DayOfWeek is never included.
            return _result;
        }
        
        /// <summary>
        /// Час 
        /// </summary>
        private string _Hour;

        /// <summary>
        /// Минуты
        /// </summary>
        private string _Minute;

        /// <summary>
        /// Секунды
        /// </summary>
        private string _Second;

        /// <summary>
        /// День
        /// </summary>
        private string _Day;

        /// <summary>
        /// Месяц
        /// </summary>
        private string _Month;
      
        /// <summary>
        /// Год
        /// </summary>
        private string _Year;

        /// <summary>
        /// День недели
        /// </summary>
        private string _DayOfWeek;
    }
}

using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий введённый пользователем SMS
    /// </summary>
    public class SMS : BaseObject
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SMS()
        {
            // Empty strings rather than null so the Message length check holds.
            this.Message = "";
            this.PhoneNumber = "";
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя</param>
        /// <param name="Comment">Комментарий</param>
        /// <param name="Message">Сообщение</param>
        /// <param name="PhoneNumber">Номер телефона</param>
        public SMS(string Name, string Comment, string Message, string PhoneNumber) : base(Name, Comment)
        {
            this.Message = Message;
            this.PhoneNumber = PhoneNumber;
        }

        /// <summary>
        /// Bypasses no rule: Message still goes through the 70-character limit, and a null
        /// message throws there.
        /// </summary>
        public void SetAll(string _strMess, string _phoneNumber)
        {
            Message = _strMess;
            PhoneNumber = _phoneNumber;
        }

        /// <summary>
        /// Устанавливает сообщение длиной не более 70 символов
        /// </summary>
        [XmlAttribute]
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                // Text over 70 characters is cut silently; null throws.
                if (value.Length > 70)
                {
                    _Message = value.Substring(0, 70);
                }
                else
                {
                    _Message = value;
                }
            }
        }

        /// <summary>
        /// Устанавливает телефонный номер
        /// </summary> 
        [XmlAttribute]
        public string PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                _PhoneNumber = value;
            }
        }

        /// <summary>
        /// Сообщение
        /// </summary>
        private string _Message;

        /// <summary>
        /// Телефонный номер
        /// </summary>
        private string _PhoneNumber;
    }
}

using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий введённую пользователем ИК-команду
    /// </summary>
    public class IRCommand : BaseObject
    {
        /// <summary>
        /// DeviceName starts null, unlike the other string members in the model, and the command
        /// type keeps its enum default.
        /// </summary>
        public IRCommand()
        {
            this.DeviceName = null;
            this.Address = 0;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя</param>
        /// <param name="Comment">Комментарий</param>
        /// <param name="DeviceName">Имя устройства</param>
        /// <param name="Address">Адрес</param>
        public IRCommand(string Name, string Comment, string DeviceName, int Address, IrCommandType CommandType)
            : base(Name, Comment)
        {
            // Address and DeviceName are stored as given; nothing checks that the named device
            // exists.
            this.Address = Address;
            this.DeviceName = DeviceName;
            this.IrCommandType = CommandType;
        }

        /// <summary>
        /// Устанавливает адрес ИК-команды
        /// </summary>
        [XmlAttribute]
        public int Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }

        /// <summary>
        /// Устанавливает имя устройства, к которому принадлежит ИК-команда
        /// </summary>
        [XmlAttribute]
        public string DeviceName
        {
            get
            {
                return _DeviceName;
            }
            set
            {
                _DeviceName = value;
            }
        }

        /// <summary>
        /// Устанавливает тип выполняемого действия: передача или приём ИК-команды
        /// </summary>
        [XmlAttribute]
        public IrCommandType IrCommandType
        {
            get
            {
                return _IrCommandType;
            }
            set
            {
                _IrCommandType = value;
            }
        }
        
        /// <summary>
        /// Адрес устройства
        /// </summary>
        private int _Address;

        /// <summary>
        /// Имя устройства
        /// </summary>
        private string _DeviceName;

        /// <summary>
        /// Тип Ик-команды
        /// </summary>
        private IrCommandType _IrCommandType;
    }
}

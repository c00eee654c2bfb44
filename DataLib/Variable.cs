using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий введённую пользователем Переменную
    /// </summary>
    public class Variable : BaseObject
    {
        /// <summary>
        /// Needed by XmlSerializer; Name and Comment come from BaseObject as empty strings.
        /// </summary>
        public Variable()
        {
        }
                
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя</param>
        /// <param name="Address">Адрес в массиве переменных</param>
        /// <param name="SlotAddress">Адрес в слоте памяти контроллера</param>
        /// <param name="DataType">Тип данных</param>
        /// <param name="Comment">Комментарий</param>
        public Variable(string Name, int Address, int SlotAddress, VariableDataType DataType, string Comment) : base(Name, Comment)
        {
            // Address is the position in the variable array, SlotAddress the position in the
            // controller's memory slot; neither is range-checked here.
            this.Address = Address;
            this.SlotAddress = SlotAddress;
            this.DataType = DataType;
        }

        /// <summary>
        /// Получить тип текстовой строкой
        /// </summary>
        public string GetTypeName()
        {
            // The returned names are Russian display text, shown to the user.
            switch (DataType)
            {
                case VariableDataType.Int:
                    return "целая";
                case VariableDataType.Float:
                    return "вещественная";
                default:
                    return "неизвестный тип";
            }
        }

        /// <summary>
        /// Устанавливает адрес в массиве переменных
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
        /// Устанавливает адрес в массиве переменных в слоте памяти контроллера
        /// </summary>        
        [XmlAttribute]
        public int SlotAddress
        {
            get
            {
                return _SlotAddress;
            }
            set
            {
                _SlotAddress = value;
            }
        }

        /// <summary>
        /// Устанавливает тип данных
        /// </summary>
        [XmlAttribute]
        public VariableDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
            }
        }
        
        /// <summary>
        /// Адрес переменной
        /// </summary>
        private int _Address;

        /// <summary>
        /// Адрес в слоте памяти контроллера
        /// </summary>
        private int _SlotAddress;

        /// <summary>
        /// Тип данных 
        /// </summary>
        private VariableDataType _DataType;
    }
}

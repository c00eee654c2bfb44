using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий введённый пользователем Таймер
    /// </summary>
    public class DelayTimer : BaseObject
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public DelayTimer()
        {
            // Address is the position in the timer array, SlotAddress the position in the
            // controller's memory slot; neither is range-checked.
            this.SlotAddress = 0;
            this.Address = 0;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя</param>
        /// <param name="Comment">Комментарий</param>
        /// <param name="Address">Адрес в массиве таймеров</param>
        /// <param name="SlotAddress">Адрес в слоте памяти контроллера</param>
        public DelayTimer (string Name, string Comment, int Address, int SlotAddress) : base(Name, Comment)
        {
            this.Address = Address;
            this.SlotAddress = SlotAddress;
        }

        /// <summary>
        /// Устанавливает адрес в массиве таймеров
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
        /// Устанавливает адрес в слоте памяти контроллера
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
        /// Адрес таймера
        /// </summary>
        private int _Address;

        /// <summary>
        /// Адрес в слоте
        /// </summary>
        private int _SlotAddress;
    }
}

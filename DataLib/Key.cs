using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий введённый пользователем Ключ
    /// </summary>
    public class Key : BaseObject
    {
      
        /// <summary>
        /// Конструктор
        /// </summary>
        public Key()
        {
            // Both registers start at zero; no range is enforced on either.
            this.RegH = 0;
            this.RegL = 0;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя</param>
        /// <param name="Comment">Комментарий</param>
        /// <param name="RegH">Старший регистр</param>
        /// <param name="RegL">Младший регистр</param>
        public Key (string Name, string Comment, int RegH, int RegL) : base(Name, Comment)
        {
            this.RegH = RegH;
            this.RegL = RegL;
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        public Key(Key key)
        {
            // Set through the properties, so the Comment limit applies again.
            this.Name = key.Name;
            this.Comment = key.Comment;
            this.RegH = key.RegH;
            this.RegL = key.RegL;
        }

        /// <summary>
        /// Устанавливает значение старшего регистра
        /// </summary>
        [XmlAttribute]
        public int RegH
        {
            get
            {
                return _RegH;
            }
            set
            {
                _RegH = value;
            }
        }

        /// <summary>
        /// Устанавливает значение младшего регистра
        /// </summary>
        [XmlAttribute]
        public int RegL
        {
            get
            {
                return _RegL;
            }
            set
            {
                _RegL = value;
            }
        }

        /// <summary>
        /// Старший регистр
        /// </summary>
        private int _RegH;

        /// <summary>
        /// Младший регистр
        /// </summary>
        private int _RegL;
    }

}

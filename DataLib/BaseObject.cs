using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Базовый класс для всех объектов пользовательской базы данных
    /// </summary>
    public abstract class BaseObject
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public BaseObject()
        {
            // Both start as empty strings so the Comment setter and later Length checks never meet
            // null here.
            Name = "";
            Comment = "";
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя объекта</param>
        /// <param name="Comment">Комментарий</param>
        public BaseObject(string Name, string Comment)
        {
            // Passing a null Comment throws NullReferenceException in the Comment setter.
            this.Name = Name;
            this.Comment = Comment;
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        public BaseObject(BaseObject obj)
        {
            this.Name = obj.Name;
            this.Comment = obj.Comment;
        }

        /// <summary>
        /// Имя объекта
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Комментарий длиной не более 200 символов
        /// </summary>
        [XmlAttribute]
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                // Longer text is cut silently to the first 200 characters; null input throws.
                if (value.Length > 200)
                {
                    _Comment = value.Substring(0, 200);
                }
                else
                {
                    _Comment = value;
                }
            }
        }

        /// <summary>
        /// Имя объекта
        /// </summary>
        private string _Name;

        /// <summary>
        /// Комментарий
        /// </summary>
        private string _Comment;
    }
}

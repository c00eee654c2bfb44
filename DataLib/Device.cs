using System;
using System.Collections;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Класс, описывающий тип устройства
    /// </summary>    
    public class DeviceType
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public DeviceType()
        {
            // Fields starts empty, Frequency at zero, and a new type counts as a template that is
            // not basic.
            this.Fields = new ArrayList();
            this.Frequency = 0;
            IsTemplate = true;
            IsBasic = false;
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        public DeviceType(DeviceType obj)
        {
            this._Name = obj.Name;
            this._TypeID = obj.TypeID;
            this._Frequency = obj.Frequency;
            this._IsTemplate = obj.IsTemplate;
            this._IsBasic = obj._IsBasic;
            // Fields are copied one by one so editing the copy does not change the source type.
            this._Fields = new ArrayList();
            for (int i = 0; i < obj.Fields.Count; i++)
            {
                // A non-DeviceField item becomes null through "as" and then throws in the
                // DeviceField copy constructor.
                this._Fields.Add(new DeviceField(obj.Fields[i] as DeviceField));
            }
        }

        /// <summary>
        /// Сравнение на неравенство двух типов данных
        /// </summary>
        public static bool operator != (DeviceType left, DeviceType right)
        {
            // Neither operand may be null; unlike Device, this operator reads members of both
            // directly and throws on null.
            if ((left.Name != right.Name) 
                || (left.TypeID != right.TypeID)
                || (left.Frequency != right.Frequency)
                || (left.Fields.Count != right.Fields.Count))
            {
                return true;
            }
            else
            {
                for (int i = 0; i < left.Fields.Count; i++)
                {
                    // Field comparison uses DeviceField's own operator, which ignores FieldType,
                    // MinValue, MaxValue, A and B.
                    if ((left.Fields[i] as DeviceField) != (right.Fields[i] as DeviceField))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Сравнение на равенство двух типов данных
        /// </summary>
        public static bool operator ==(DeviceType left, DeviceType right)
        {
            // IsTemplate and IsBasic are not compared, so a template and its copy with the flags
            // changed still count as equal.
            if ((left.Name == right.Name) 
                && (left.TypeID == right.TypeID)
                && (left.Frequency == right.Frequency)
                && (left.Fields.Count == right.Fields.Count))
            {
                for (int i = 0; i < left.Fields.Count; i++)
                {
                    if ((left.Fields[i] as DeviceField) != (right.Fields[i] as DeviceField))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            // Equals and GetHashCode stay reference-based, so hashed collections do not follow the
            // == operator.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Имя типа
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
        /// Идентификатор типа, т.е. номер в списке
        /// </summary>
        [XmlAttribute]
        public int TypeID
        {
            get
            {
                return _TypeID;
            }
            set
            {
                _TypeID = value;
            }
        }

        /// <summary>
        /// Является ли тип шаблоном
        /// </summary>
        [XmlAttribute]
        public bool IsTemplate
        {
            get
            {
                return _IsTemplate;
            }
            set
            {
                _IsTemplate = value;
            }
        }   
  
        /// <summary>
        /// Является ли тип базовым
        /// </summary>
        [XmlAttribute]
        public bool IsBasic
        {
            get
            {
                return _IsBasic;
            }
            set
            {
                _IsBasic = value;
            }
        }   
  
        /// <summary>
        /// Коллекция полей типа
        /// </summary>
        [XmlArray, XmlArrayItem(typeof(DeviceField))]
        public ArrayList Fields
        {
            get
            {
                return _Fields;
            }
            set
            {
                _Fields = value;
            }
        }

        /// <summary>
        /// Период опроса устройств данного типа
        /// </summary>
        [XmlAttribute]
        public int Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                // Negative periods are stored as zero.
                if (value >= 0)
                {
                    _Frequency = value;
                }
                else
                {
                    _Frequency = 0;
                }
            }
        }

        /// <summary>
        /// Имя типа
        /// </summary>
        private string _Name;

        /// <summary>
        /// Идентификатор типа
        /// </summary>
        private int _TypeID;

        /// <summary>
        /// Является ли тип шаблоном
        /// </summary>
        private bool _IsTemplate;

        /// <summary>
        /// Является ли тип базовым
        /// </summary>
        private bool _IsBasic;

        /// <summary>
        /// Коллекция полей
        /// </summary>
        private ArrayList _Fields;

        /// <summary>
        /// Период опроса устройств данного типа
        /// </summary>
        private int _Frequency;
    }

    /// <summary>
    /// Тип данных и характеристик для поля устройства
    /// </summary>
    public class DeviceField
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public DeviceField()
        {
            // Setting Name through the property runs its 20-character limit.
            this.Name = "";
            this.Address = 0;
            this.DataType = FieldDataType.Int;
            this.FieldType = FieldType.Coil;
            this.MinValue = 0;
            this.MaxValue = 1;
            // A and B convert a raw code to a physical value; with A = 1.0 and B = 0.0 the code
            // passes through unchanged.
            this.A = 1.0;
            this.B = 0.0;
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="obj">Копируемый объект</param>
        public DeviceField(DeviceField obj)
        {
            // Fields are assigned directly, so the source values skip the Name length and Address
            // range checks of the setters.
            this._Name = obj.Name;
            this._Address = obj.Address;
            this._FieldType = obj.FieldType;
            this._MaxValue = obj.MaxValue;
            this._MinValue = obj.MinValue;
            this._IsPublic = obj.IsPublic;
            this._DataType = obj.DataType;
            this.A = obj.A;
            this.B = obj.B;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Имя поля</param>
        /// <param name="TypeData">Тип данных</param>
        /// <param name="FieldType">Тип поля</param>
        /// <param name="MinValue">Минимальное значение</param>
        /// <param name="MaxValue">Максимальное значение</param>
        /// <param name="IsPublic">Доступность поля для записи по сети</param>
        /// <param name="A">Параметр A для преобразования цифрового кода в реальное значение</param>
        /// <param name="B">Параметр B для преобразования цифрового кода в реальное значение</param>
        public DeviceField(string Name, string TypeData, FieldType FieldType, 
            int MinValue, int MaxValue, bool IsPublic, float A, float B)
        {
            // TypeData names a FieldDataType member, as the device type editor's grid does.
            this.Name = Name;
            this.DataType = (FieldDataType)Enum.Parse(typeof(FieldDataType), TypeData);
            this.FieldType = FieldType;
            this.MaxValue = MaxValue;
            this.MinValue = MinValue;
            this.IsPublic = IsPublic;
            this.A = A;
            this.B = B;
        }

        /// <summary>
        /// Сравнение на равенство
        /// </summary>
        /// <param name="left">Левый операнд</param>
        /// <param name="right">Правый операнд</param>
        public static bool operator == (DeviceField left, DeviceField right)
        {
            // Only Name, DataType, IsPublic and Address take part; both operands must be non-null.
            if ((left.Name == right.Name) 
                && (left.DataType == right.DataType)               
                && (left.IsPublic == right.IsPublic)
                && (left.Address == right.Address))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Сравнение на неравенство
        /// </summary>
        /// <param name="left">Левый операнд</param>
        /// <param name="right">Правый операнд</param>
        public static bool operator != (DeviceField left, DeviceField right)
        {
            if ((left.Name != right.Name)
                || (left.DataType != right.DataType)                
                || (left.IsPublic != right.IsPublic)
                || (left.Address != right.Address))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Переопределение функции GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Переопределение функции Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Имя поля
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
                // Names longer than 20 characters are cut silently; null throws.
                if (value.Length > 20)
                {
                    _Name = value.Substring(0, 20);
                }
                else
                {
                    _Name = value;
                }
            }
        }

        /// <summary>
        /// Адрес поля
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
                // Zero and negative addresses are both stored as 0.
                if (value > 0)
                {
                    _Address = value;
                }
                else
                {
                    _Address = 0;
                }
            }
        }

        /// <summary>
        /// Тип данных поля
        /// </summary>
        [XmlAttribute]
        public FieldDataType DataType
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
        /// Тип значения поля для контроллера
        /// </summary>
        [XmlAttribute]
        public FieldType FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                _FieldType = value;
            }
        }

        /// <summary>
        /// Параметр A для формулы преобразования цифрового кода в физический
        /// </summary>
        [XmlAttribute]
        public double A
        {
            get
            {
                return _A;
            }
            set
            {
                _A = value;
            }
        }

        /// <summary>
        /// Параметр B для формулы преобразования цифрового кода в физический
        /// </summary>
        [XmlAttribute]
        public double B
        {
            get
            {
                return _B;
            }
            set
            {
                _B = value;
            }
        }

        /// <summary>
        /// Максимальное значение поля 
        /// </summary>
        [XmlAttribute]
        public int MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set
            {
                _MaxValue = value;
            }
        }

        /// <summary>
        /// Минимальное значение поля
        /// </summary>
        [XmlAttribute]
        public int MinValue
        {
            get
            {
                return _MinValue;
            }
            set
            {
                _MinValue = value;
            }
        }

        /// <summary>
        /// Доступно ли поле для записи по сети
        /// </summary>
        [XmlAttribute]
        public bool IsPublic
        {
            get
            {
                return _IsPublic;
            }
            set
            {
                _IsPublic = value;
            }
        }   
  
        /// <summary>
        /// Имя поля
        /// </summary>
        private string _Name;

        /// <summary>
        /// Адрес поля
        /// </summary>
        private int _Address;             

        /// <summary>
        /// Тип данных поля
        /// </summary>
        private FieldDataType _DataType;
      
        /// <summary>
        /// Тип значения поля для контроллера
        /// </summary>
        private FieldType _FieldType;    

        /// <summary>
        /// Параметр A для формулы преобразования цифрового кода в физический
        /// </summary>
        private double _A;

        /// <summary>
        /// Параметр B для формулы преобразования цифрового кода в физический
        /// </summary>
        private double _B;        

        /// <summary>
        /// Максимальное значение поля
        /// </summary>
        private int _MaxValue;
        
        /// <summary>
        /// Минимальное значение поля
        /// </summary>
        private int _MinValue;

        /// <summary>
        /// Доступно ли поле для записи по сети
        /// </summary>
        private bool _IsPublic;
    }
    
    /// <summary>
    /// Класс, описывающий введённый пользователем объект - устройство
    /// </summary>
    public class Device : BaseObject
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Device()
        {
            // Type gets a fresh empty DeviceType so comparisons and field lookups never meet a
            // null type here.
            this.Name = "";
            this.Address = 0;
            // Sixteen zero characters mark a MAC that has not been set.
            this.MAC = "0000000000000000";
            this.InterFace = 0;
            this.Type = new DeviceType();
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        public Device(Device device)
        {
            this.Name = device.Name;
            this.Comment = device.Comment;
            this.Address = device.Address;
            this.MAC = device.MAC;
            this.InterFace = device.InterFace;
            // The type is copied deeply so the copy can be edited on its own.
            this.Type = new DeviceType(device.Type);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Type">Тип</param>
        /// <param name="Name">Имя</param>
        /// <param name="Address">Адрес</param>
        /// <param name="MAC">MAC</param>
        /// <param name="Interface">Интерфейс</param>
        /// <param name="Comment">Комментарий</param>
        public Device(DeviceType Type, string Name, int Address, string MAC, int Interface, string Comment)
            : base(Name, Comment)
        {
            // The type is shared by reference with the caller, not copied.
            this.Type = Type;
            this.Address = Address;
            this.MAC = MAC;
            this.InterFace = Interface;
        }               

        /// <summary>
        /// Сравнение устройств на неравенство
        /// </summary>
        /// <param name="left">Левый операнд</param>
        /// <param name="right">Правый операнд</param>
        public static bool operator != (Device left, Device right)
        {
            // The reference and null checks come first so comparing with null does not reach
            // DeviceType's operator, which throws on null.
            if (Object.ReferenceEquals(left, right))
                return false;
            if ((object)left == null || (object)right == null)
                return true;
            // MAC and Comment are not compared.
            if ((left.Name != right.Name)
                || (left.Address != right.Address)
                || (left.InterFace != right.InterFace)
                || (left.Type != right.Type))
            {
                return true;
            }
            return false; 
        }

        /// <summary>
        /// Сравнение устройств на равенство
        /// </summary>
        /// <param name="left">Левый операнд</param>
        /// <param name="right">Правый операнд</param>
        public static bool operator ==(Device left, Device right)
        {
            if (Object.ReferenceEquals(left, right))
                return true;
            if ((object)left == null || (object)right == null)
                return false;
            if ((left.Name == right.Name)
                && (left.Address == right.Address)
                && (left.InterFace == right.InterFace)
                && (left.Type == right.Type))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Проверка на равенство
        /// </summary>
        public override bool Equals(object obj)
        {            
            return base.Equals(obj);
        }

        /// <summary>
        /// Получить хэш
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Устанавливает тип
        /// </summary>
        [XmlElement("type")]
        public DeviceType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Устанавливает сетевой адрес устройства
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
                // Valid addresses are 1 to 247; anything outside, including 0, becomes 247, so the
                // default constructor's 0 also ends up as 247.
                if ( (value > 0) && (value < 248) )
                {
                    _Address = value;
                }
                else
                {
                    _Address = 247;
                }
            }
        }

        /// <summary>
        /// Устанавливает MAC-адрес устройства в строковом формате
        /// </summary>
        [XmlAttribute]
        public string MAC
        {
            get
            {
                return _MAC;
            }
            set
            {
                _MAC = value;
            }
        }

        /// <summary>
        /// Устанавливает интерфейс соединения с устройством
        /// </summary>
        [XmlAttribute]
        public int InterFace
        {
            get
            {
                return _InterFace;
            }
            set
            {
                _InterFace = value;
            }
        }        

        /// <summary>
        /// Тип устройства
        /// </summary>
        private DeviceType _Type;

        /// <summary>
        /// Сетевой адрес устройства
        /// </summary>
        private int _Address;

        /// <summary>
        /// MAC-адрес устройства в строковом формате
        /// </summary>
        private string _MAC;

        /// <summary>
        /// Интерфейс соединения с устройством
        /// </summary>
        private int _InterFace;
    }
}

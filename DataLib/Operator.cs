/*
 * Holds one script line: two operand pairs, an operation sign, and flags marking the line as an IF
 * test, a formula, or disabled. Each pair is a first operand (an object name or a category word)
 * and a second operand (a field, object name, text or value). Operands are stored as plain objects
 * and written to XML as untyped elements. GetString resolves the operands against a DataBase and
 * assembles a readable line, such as "'Pump.Level' > '5'" for a device Pump with field Level
 * compared to the value 5. The copy constructor shares operand references with its source.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataLib
{
    /// <summary>
    /// Операция
    /// </summary>  
    public class Operator
    {
        /// <summary>
        /// Левый операнд 1
        /// </summary>
        [XmlElement(typeof(System.Object))]
        public object LeftOperand1
        {
            get
            {
                return _LeftOperand1;
            }
            set
            {
                // Any object is accepted. GetString treats only strings as names or category
                // words; for any other value it falls back to the stored value itself.
                _LeftOperand1 = value;
            }
        }
        
        /// <summary>
        /// Левый операнд 2
        /// </summary>
        [XmlElement(typeof(System.Object))]
        public object LeftOperand2
        {
            get
            {
                return _LeftOperand2;
            }
            set
            {
                _LeftOperand2 = value;
            }
        }

        /// <summary>
        /// Правый операнд 1
        /// </summary>
        [XmlElement(typeof(System.Object))]
        public object RightOperand1
        {
            get
            {
                return _RightOperand1;
            }
            set
            {
                _RightOperand1 = value;
            }
        }

        /// <summary>
        /// Правый операнд 2
        /// </summary>
        [XmlElement(typeof(System.Object))]
        public object RightOperand2
        {
            get
            {
                return _RightOperand2;
            }
            set
            {
                _RightOperand2 = value;
            }
        }
        
        /// <summary>
        /// Означает, является ли данный оператор условием проверки "ЕСЛИ"
        /// </summary>
        [XmlAttribute]
        public bool IsIF
        {
            get
            {
                return _IsIF;
            }
            set
            {
                _IsIF = value;
            }
        }

        /// <summary>
        /// Означает, является ли данный оператор математическойц формулой
        /// </summary>
        [XmlAttribute]
        public bool IsFormula
        {
            get
            {
                return _IsFormula;
            }
            set
            {
                _IsFormula = value;
            }
        }

        /// <summary>
        /// Знак операции
        /// </summary>
        [XmlAttribute]
        public string SignOperation
        {
            get
            {
                return _SignOperation;
            }
            set
            {
                _SignOperation = value;
            }
        }

        /// <summary>
        /// Разрешен ли оператор
        /// </summary>
        [XmlAttribute]
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public Operator()
        {
            // Operands start as bare objects, not null. GetString then looks each one up as a null
            // name, keeps the bare object, and matches no branch. A fresh Operator therefore
            // renders as just the empty sign between two spaces, i.e. "  ".
            this.LeftOperand1 = new object();
            this.LeftOperand2 = new object();
            this.RightOperand1 = new object();
            this.RightOperand2 = new object();
            this.IsIF = false;
            this.IsFormula = false;
            this.SignOperation = "";
            // Enabled by default, so GetString adds no "[откл] " prefix until this is cleared.
            this.Enabled = true;            
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        public Operator(Operator oper)
        {
            this.Enabled = oper.Enabled;
            this.IsFormula = oper.IsFormula;
            this.IsIF = oper.IsIF;
            // Only references are copied, so an operand such as a SpiderDateTime is the same
            // instance in both operators, and changing its fields shows in both.
            this.LeftOperand1 = oper.LeftOperand1;
            this.LeftOperand2 = oper.LeftOperand2;
            this.RightOperand1 = oper.RightOperand1;
            this.RightOperand2 = oper.RightOperand2;
            this.SignOperation = oper.SignOperation;
        }

        /// <summary>
        /// Получить информацию в виде строки
        /// </summary>
        public string GetString(DataBase dataset)
        {
            // The text is built in a fixed order: disabled marker, left pair, sign, right pair.
            string _result = "";            

            if (Enabled == false)
            {
                _result += "[откл] ";
            }

            // The first left operand is looked up as a database object name; a non-string operand
            // is looked up as null. If nothing matches, the raw operand stays, which is how
            // category words like "Переменная" reach the string branches below.
            object _leftOperandType1 = dataset.GetObjectByName(LeftOperand1 as string);
            if (_leftOperandType1 == null)
            {
                _leftOperandType1 = LeftOperand1;
            }

            object _leftOperandType2 = null;
            // For a device, the second operand names a field of the device's type, matched against
            // DeviceField.Name; the first matching field wins.
            if (_leftOperandType1 is Device)
            {
                foreach (DeviceField field in (_leftOperandType1 as Device).Type.Fields)
                {
                        if (LeftOperand2 as string == field.Name)
                        {
                            _leftOperandType2 = field;
                            break;
                        }
                }
            }
            else
            {
                // For any other first operand, the second is looked up as a database object name,
                // for example a variable's name under the category "Переменная".
                _leftOperandType2 = dataset.GetObjectByName(LeftOperand2 as string);
            }
            
            // When no field or object was found, the raw operand is kept so the branches below can
            // print it as text.
            if (_leftOperandType2 == null)
            {
                _leftOperandType2 = LeftOperand2;
            }

            // The right pair is resolved exactly as the left pair was.
            object _rightOperandType1 = dataset.GetObjectByName(RightOperand1 as string);
            if (_rightOperandType1 == null)
            {
                _rightOperandType1 = RightOperand1;
            }

            object _rightOperandType2 = null;
            if (_rightOperandType1 is Device)
            {
                foreach (DeviceField field in (_rightOperandType1 as Device).Type.Fields)
                {                    
                        if (RightOperand2 as string == field.Name)
                        {
                            _rightOperandType2 = field;
                            break;
                        }
                }
            }
            else
            {
                _rightOperandType2 = dataset.GetObjectByName(RightOperand2 as string);
            }
            
            if (_rightOperandType2 == null)
            {
                _rightOperandType2 = RightOperand2;
            }

            // A field the type no longer has is shown by the operand text it was kept as.
            if (_leftOperandType1 is Device)
            {
                // A device pair renders as 'Device.Field' in single quotes, for example
                // 'Pump.Level'.
                _result += "'" + (_leftOperandType1 as Device).Name;
                _result += "." + (_leftOperandType2 is DeviceField ? (_leftOperandType2 as DeviceField).Name : _leftOperandType2 as string) + "'";
            }
            else if (_leftOperandType1 is string)
            {
                // Each category branch needs the second operand to have resolved to an object of
                // the matching kind, since its Name is read through an 'as' cast. A left category
                // word matched by no branch adds nothing for the left side.
                if ((_leftOperandType1 as string) == "Переменная")
                {
                    _result += "'Переменная.";
                    _result += (_leftOperandType2 as Variable).Name + "'";
                }
                else if ((_leftOperandType1 as string) == "Таймер")
                {
                    _result += "'Таймер.";
                    _result += (_leftOperandType2 as DelayTimer).Name + "'";
                }
                else if ((_leftOperandType1 as string) == "ИК-команда")
                {
                    _result += "'ИК-команда.";
                    _result += (_leftOperandType2 as IRCommand).Name + "'";
                }
                else if ((_leftOperandType1 as string) == "Дата/Время")
                {
                    _result += "'Дата/Время.";
                    // For "Дата/Время" the second operand is plain text such as "Дата" or "Время",
                    // not a lookup result.
                    _result += (_leftOperandType2 as string) + "'";
                }
                else if ((_leftOperandType1 as string) == "Ключ/СМС")
                {
                    _result += "'Ключ/СМС.";
                    // Under "Ключ/СМС" the second operand may be a found SMS object or raw text,
                    // and both forms print.
                    if (_leftOperandType2 is SMS)
                    {
                        _result += (_leftOperandType2 as SMS).Name + "'";
                    }
                    else
                    {
                        _result += (_leftOperandType2 as string) + "'";
                    }
                }
                else if ((_leftOperandType1 as string) == "СМС")
                {
                    _result += "'СМС.";
                    _result += (_leftOperandType2 as SMS).Name + "'";
                }           
            }

            // The sign always sits between single spaces, even when it is empty or a side added
            // nothing.
            _result += " " + SignOperation + " ";

            if (_rightOperandType1 is Device)
            {
                _result += "'" + (_rightOperandType1 as Device).Name;
                _result += "." + (_rightOperandType2 is DeviceField ? (_rightOperandType2 as DeviceField).Name : _rightOperandType2 as string) + "'";
            }
            else if (_rightOperandType1 is string)
            {
                // The right side accepts a different set of categories: it adds "Ключ" and
                // "Значение" and has no "Дата/Время" or "Ключ/СМС".
                if ((_rightOperandType1 as string) == "Переменная")
                {
                    _result += "'Переменная.";
                    _result += (_rightOperandType2 as Variable).Name + "'";
                }
                else if ((_rightOperandType1 as string) == "Ключ")
                {
                    _result += "'Ключ.";
                    _result += (_rightOperandType2 as Key).Name + "'";
                }
                else if ((_rightOperandType1 as string) == "Таймер")
                {
                    _result += "'Таймер.";
                    _result += (_rightOperandType2 as DelayTimer).Name + "'";
                }
                else if ((_rightOperandType1 as string) == "Значение")
                {
                    // A literal value is formatted according to the left side. A "Дата" or "Время"
                    // subfield expects a SpiderDateTime, printed through its GetString in quotes.
                    // Any other "Дата/Время" subfield prints the raw value unquoted.
                    if (LeftOperand1 as string == "Дата/Время")
                    {
                        if ((LeftOperand2 as string == "Дата") || (LeftOperand2 as string == "Время"))
                            _result += "'" + (_rightOperandType2 as SpiderDateTime).GetString() + "'";
                        else
                            _result += Convert.ToString(_rightOperandType2);
                    }
                    else
                    {
                        // Otherwise the text is parsed as a double in the current culture and
                        // re-printed, so "07" becomes '7'.
                        _result += "'" + Convert.ToDouble(_rightOperandType2 as string) + "'";
                    }
                }
                else if ((_rightOperandType1 as string) == "ИК-команда")
                {
                    _result += "'ИК-команда.";
                    _result += (_rightOperandType2 as IRCommand).Name + "'";
                }
                else if ((_rightOperandType1 as string) == "СМС")
                {
                    _result += "'СМС.";
                    if (_rightOperandType2 is SMS)
                    {
                        _result += (_rightOperandType2 as SMS).Name + "'";
                    }
                    else
                    {
                        _result += (_rightOperandType2 as string) + "'";
                    }
                }
            }

            // Unrecognised category words simply leave their side empty rather than failing.
            return _result;
        }

        /// <summary>
        /// Левый операнд 1
        /// </summary>
        private object _LeftOperand1;

        /// <summary>
        /// Левый операнд 2
        /// </summary>
        private object _LeftOperand2;

        /// <summary>
        /// Правый операнд 1
        /// </summary>
        private object _RightOperand1;

        /// <summary>
        /// Правый операнд 2
        /// </summary>
        private object _RightOperand2;

        /// <summary>
        /// Означает, является ли данный оператор условием проверки "ЕСЛИ"
        /// </summary>
        private bool _IsIF;

        /// <summary>
        /// Означает, является ли данный оператор математической формулой
        /// </summary>
        private bool _IsFormula;

        /// <summary>
        /// Знак операции
        /// </summary>
        private string _SignOperation;

        /// <summary>
        /// Разрешен ли оператор
        /// </summary>
        private bool _Enabled;
    }       
}

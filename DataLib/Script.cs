/*
 * Holds a rule made of three operator lists (if, then and else) plus an Enabled flag and a
 * LogicType, laid out for XmlSerializer through attributes. The lists are untyped ArrayLists, so
 * the XmlArrayItem attributes name Operator as the element type. Every constructor starts the
 * three lists empty and fills them only in the copying constructor, which builds a new Operator
 * from each source operator. FindAndChangeName walks all three lists and renames operands whose
 * string value equals an old name.
 */
using System.Collections;
using System.Xml.Serialization;

namespace DataLib
{
    public class Script : BaseObject
    {
        /// <summary>
        /// Without XmlArrayItem(typeof(Operator)), XmlSerializer would not know how to write the
        /// untyped elements; an element of another type cannot be serialized.
        /// </summary>
        [XmlArray, XmlArrayItem(typeof(Operator))]
        public ArrayList ifArray
        {
            // Callers must not assign null here, because FindAndChangeName and the copying
            // constructor enumerate this list directly.
            get { return _ifArray; }
            set { _ifArray = value; }
        }
        private
        ArrayList _ifArray;

        [XmlArray, XmlArrayItem(typeof(Operator))]
        public ArrayList thenArray
        {
            get { return _thenArray; }
            set { _thenArray = value; }
        }
        private
        ArrayList _thenArray;

        [XmlArray, XmlArrayItem(typeof(Operator))]
        public ArrayList elseArray
        {
            get { return _elseArray; }
            set { _elseArray = value; }
        }
        private
        ArrayList _elseArray;
        

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it fills
        /// the properties; the result is an enabled Conjunction script with empty lists.
        /// </summary>
        public Script()
        {
            ifArray = new ArrayList();
            thenArray = new ArrayList();
            elseArray = new ArrayList();
            // Set explicitly, since a bool field would otherwise start false and a new script
            // would be disabled.
            Enabled = true;
            LogicType = LogicType.Conjunction;
        }

        public Script(string Name, string Comment, LogicType LogicType) : base(Name, Comment)
        {
            ifArray = new ArrayList();
            thenArray = new ArrayList();
            elseArray = new ArrayList();
            
            // The this prefix is needed because the parameter LogicType hides the property;
            // without it the parameter would be assigned to itself.
            this.LogicType = LogicType;
            Enabled = true;
        }


        /// <summary>
        /// Each Operator is copied, so disabling or editing an operator of the copy leaves the
        /// source script as it was.
        /// </summary>
        public Script(Script script)
        {
            // A null script argument throws NullReferenceException on this first access.
            this.Name = script.Name;
            this.Comment = script.Comment;
            this.Enabled = script.Enabled;
            this.LogicType = script.LogicType;
            ifArray = new ArrayList();
            thenArray = new ArrayList();
            elseArray = new ArrayList();
            // The foreach casts each element to Operator, so a list holding any other type throws
            // InvalidCastException here.
            foreach (Operator oper in script.ifArray) ifArray.Add(new Operator(oper));
            foreach (Operator oper in script.thenArray) thenArray.Add(new Operator(oper));
            foreach (Operator oper in script.elseArray) elseArray.Add(new Operator(oper));
        }


        /// <summary>
        /// Written as an XML attribute of the script element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        private
        bool _Enabled;


        /// <summary>
        /// XmlSerializer writes the enum by member name, so renaming a LogicType member breaks
        /// reading previously saved scripts.
        /// </summary>
        [XmlAttribute]
        public LogicType LogicType
        {
            get { return _LogicType; }
            set { _LogicType = value; }
        }
        private
        LogicType _LogicType;



        /// <summary>
        /// Only operands that are strings are compared, using ordinal, case-sensitive equality. For
        /// example, with OldName T1 and NewName T2, an operand T1 becomes T2, while t1, a number or
        /// null is left as it was. Each of the four operands of every operator in all three lists
        /// is checked independently.
        /// </summary>
        public void FindAndChangeName(string OldName, string NewName)
        {
            foreach (Operator _operator in ifArray)
            {
                // The is test rejects null and non-string operands, so the as cast that follows
                // never yields null.
                if (_operator.LeftOperand1 is string)
                    if ((_operator.LeftOperand1 as string) == OldName)
                    {
                        _operator.LeftOperand1 = NewName;
                    }
                if (_operator.LeftOperand2 is string)
                    if ((_operator.LeftOperand2 as string) == OldName)
                    {
                        _operator.LeftOperand2 = NewName;
                    }
                if (_operator.RightOperand1 is string)
                    if ((_operator.RightOperand1 as string) == OldName)
                    {
                        _operator.RightOperand1 = NewName;
                    }
                if (_operator.RightOperand2 is string)
                    if ((_operator.RightOperand2 as string) == OldName)
                    {
                        _operator.RightOperand2 = NewName;
                    }
            }
            // The same four-operand check as for the if list, applied to the then list.
            foreach (Operator _operator in thenArray)
            {
                if (_operator.LeftOperand1 is string)
                    if ((_operator.LeftOperand1 as string) == OldName)
                    {
                        _operator.LeftOperand1 = NewName;
                    }
                if (_operator.LeftOperand2 is string)
                    if ((_operator.LeftOperand2 as string) == OldName)
                    {
                        _operator.LeftOperand2 = NewName;
                    }
                if (_operator.RightOperand1 is string)
                    if ((_operator.RightOperand1 as string) == OldName)
                    {
                        _operator.RightOperand1 = NewName;
                    }
                if (_operator.RightOperand2 is string)
                    if ((_operator.RightOperand2 as string) == OldName)
                    {
                        _operator.RightOperand2 = NewName;
                    }
            }
            // And once more for the else list.
            foreach (Operator _operator in elseArray)
            {
                if (_operator.LeftOperand1 is string)
                    if ((_operator.LeftOperand1 as string) == OldName)
                    {
                        _operator.LeftOperand1 = NewName;
                    }
                if (_operator.LeftOperand2 is string)
                    if ((_operator.LeftOperand2 as string) == OldName)
                    {
                        _operator.LeftOperand2 = NewName;
                    }
                if (_operator.RightOperand1 is string)
                    if ((_operator.RightOperand1 as string) == OldName)
                    {
                        _operator.RightOperand1 = NewName;
                    }
                if (_operator.RightOperand2 is string)
                    if ((_operator.RightOperand2 as string) == OldName)
                    {
                        _operator.RightOperand2 = NewName;
                    }
            }
        }
    }
}

/*
 * Turns the scripts held in a DataBase into C source text and writes it to src.c, with MakeCode as
 * the entry point. MakeCode first copies each ccpScript's text verbatim. Then, for each enabled
 * Script, it emits an if condition through MakeIF and the then/else statements through MakeAction.
 * Both resolve every operand pair by name against the DataBase, keep the raw operand when nothing
 * matches, and append C fragments built by small string helpers. The only shared state is the
 * StreamWriter passed down the calls. In the generated C, SMS parameters travel through
 * pTmpInt/pTmpFlt: index 0 receives an incoming parameter and index 1 carries an outgoing one.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using DataLib;

namespace CodeGenerator
{
	/// <summary>
	/// Generator.
	/// </summary>
	public class Generator
	{
		/// <summary>
		/// Returns the text as its UTF-16 code units, each written as four uppercase hex digits
		/// with the most significant first and no separators. For example "Ж" (U+0416) gives "0416"
		/// and "Ab" gives "00410062", so the output is four characters per UTF-16 char, and an
		/// empty text gives an empty result. The SMS helpers embed this hex form instead of the raw
		/// message.
		/// </summary>
		private static string GetUnicodeString(string text)
		{
            System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] utf8Bytes = utf8.GetBytes(text);
            // Encoding.Unicode is little-endian UTF-16, but the bytes are decoded back into chars
            // before formatting, so byte order never shows in the output.
            byte[] unicodeBytes = System.Text.Encoding.Convert(utf8, unicode, utf8Bytes);
            int unicodeCharacterCount = unicode.GetCharCount(unicodeBytes, 0, unicodeBytes.Length);
            Char[] unicodeChars = new Char[unicodeCharacterCount];
            unicode.GetChars(unicodeBytes, 0, unicodeBytes.Length, unicodeChars, 0);
            string result = "";
            for (int j = 0; j < unicodeChars.Length; j++)
            {
                // i runs from 3 down to 0, so the shifts are 12, 8, 4 and 0 bits; for 0x0416 this
                // yields the nibbles 0, 4, 1, 6 in that order.
                for (int i = 3; i >= 0; i--)
                {
                    int nibble = (unicodeChars[j] >> i * 4) & 0x000F;
                    switch (nibble) //Преобразуем 10 16-наеричные цифры в 16-ричные числа
                    {
                        case 10: result += "A"; break;
                        case 11: result += "B"; break;
                        case 12: result += "C"; break;
                        case 13: result += "D"; break;
                        case 14: result += "E"; break;
                        case 15: result += "F"; break;
                        // Nibbles 0 to 9 come out as their single decimal digit, which matches the
                        // hex digit.
                        default: result += Convert.ToString(nibble); break;
                    }
                }
            }
            return result;
		}
		
		/// <summary>
		/// Emits a C read of one device field, "pGetNodeVar(device,field)", followed by a linear
		/// scaling "*(A)+B" unless A is 1 and B is 0. Example: device 5, field 3, A 0.5, B 2 gives
		/// "pGetNodeVar(5,3)*(0.5)+2"; with A 1 and B 0 it is just "pGetNodeVar(5,3)". The same
		/// text is used in conditions, in right-hand values and as the current value in formulas.
		/// </summary>
		private static string GettingDeviceValueCode(int DeviceAddress, DeviceField Field)
		{
            string Str = "";
			Str += "pGetNodeVar(";
			Str += Convert.ToString(DeviceAddress);
			Str += ",";
			Str += Convert.ToString(Field.Address);
			Str += ")";
			if( Field.A != 1 || Field.B != 0 ) 
			{
				Str += "*(";
				// Replace turns a comma decimal separator produced by culture-dependent formatting
				// into the dot that a C literal needs, for example "0,5" into "0.5".
				Str += Convert.ToString(Field.A).Replace(",",".");
				Str += ")+";
				Str += Convert.ToString(Field.B).Replace(",",".");
			}			
			return Str;
		}
		
		/// <summary>
		/// Returns an unfinished call "pSetNodeVar(device,field,". MakeAction appends the value
		/// expression, then the closing ")" because the left operand is a Device, then ";".
		/// </summary>
		private static string SettingDeviceValueCode(int DeviceAddress, int FieldAddress)
		{
            string Str = "";
			Str += "pSetNodeVar(";	
			Str += Convert.ToString(DeviceAddress);
			Str += ",";
			Str += Convert.ToString(FieldAddress); 
			Str += ",";
			return Str;
		}
		
		/// <summary>
		/// Emits a read of a timer slot, "pGetTimer(n)", usable on either side of a comparison or
		/// as a value.
		/// </summary>
		private static string GettingTimerValueCode(int Address)
		{
            string Str = "";
			Str += "pGetTimer(";
			Str += Convert.ToString(Address);
			Str += ")";
			return Str;	
		}
		
		/// <summary>
		/// Returns an unfinished call "pSetTimer(n,". MakeAction closes it once the value is
		/// written, because the left object is then a DelayTimer.
		/// </summary>
		private static string SettingTimerValueCode(int Address)
		{
            string Str = "";
			Str += "pSetTimer(";	
			Str += Convert.ToString(Address); 
			Str += ",";
			return Str;	
		}
		
		/// <summary>
		/// Emits a read of integer slot n as the array element "pInts[n]".
		/// </summary>
		private static string GettingIntVarValueCode(int Address)
		{
            string Str = "";
			Str += "pInts[";	
			Str += Convert.ToString(Address); 
			Str += "]";					
			return Str;			
		}
		
		/// <summary>
		/// Returns only the assignment prefix "pInts[n]="; unlike the device and timer setters, it
		/// needs no closing parenthesis, just the value and the ";" that MakeAction writes.
		/// </summary>
		private static string SettingIntVarValueCode(int Address)
		{
            string Str = "";
			Str += "pInts[";	
			Str += Convert.ToString(Address); 
			Str += "]=";					
			return Str;			
		}
		
		/// <summary>
		/// Emits a read of float slot n as "pFloats[n]".
		/// </summary>
		private static string GettingFltVarValueCode(int Address)
		{
            string Str = "";
			Str += "pFloats[";	
			Str += Convert.ToString(Address); 
			Str += "]";					
			return Str;			
		}
		
		/// <summary>
		/// Assignment prefix "pFloats[n]=" for a float variable target, completed by MakeAction in
		/// the same way as the integer one.
		/// </summary>
		private static string SettingFltVarValueCode(int Address)
		{
            string Str = "";
			Str += "pFloats[";	
			Str += Convert.ToString(Address); 
			Str += "]=";					
			return Str;			
		}
		
		/// <summary>
		/// Emits "pTimeCmp(day,month,year,hour,minute,second,dayOfWeek,operation) == 0". Each field
		/// is inserted as text, so it can be a number or any C expression MakeIF built, such as a
		/// device read or a variable slot. Example: Hour "12", every other field "-1" and operation
		/// 1 give "pTimeCmp(0xFF,0xFF,0xFF,12,0xFF,0xFF,0xFF,1) == 0". The operation is the code
		/// chosen in MakeIF: 1 to 4, or 0 for an unrecognised sign.
		/// </summary>
		private static string TimeCompareCode(SpiderDateTime datetime, int operation)
		{			
			string Str = "";
			Str += "pTimeCmp(";
			// The test is a plain string comparison, so only the exact text "-1" is replaced by
			// 0xFF; any other text, including other negative numbers, is copied as it stands.
			if (datetime.Day != "-1")
			{
				Str += datetime.Day;
			}
			else
			{
				Str += "0xFF";
			}
			Str += ",";		
			if (datetime.Month != "-1")
			{				
				Str += datetime.Month;			
			}
			else
			{
				Str += "0xFF";
			}
			Str += ",";
			if (datetime.Year != "-1")
			{				
				Str += datetime.Year;			
			}
			else
			{
				Str += "0xFF";
			}			
			Str += ",";
			if (datetime.Hour != "-1")
			{				
				Str += datetime.Hour;			
			}
			else
			{
				Str += "0xFF";
			}			
			Str += ",";
			if (datetime.Minute != "-1")
			{				
				Str += datetime.Minute;			
			}
			else
			{
				Str += "0xFF";
			}			
			Str += ",";
			if (datetime.Second != "-1")
			{				
				Str += datetime.Second;			
			}
			else
			{
				Str += "0xFF";
			}
			Str += ",";	
			if (datetime.DayOfWeek != "-1")
			{				
				Str += datetime.DayOfWeek;			
			}
			else
			{
				Str += "0xFF";
			}
			Str += ",";
			Str += Convert.ToString(operation);
			Str += ") == 0";			
			return Str;		
		}
		
		/// <summary>
		/// Both key registers must satisfy the same operator; for example "равно" gives "(pKeyH ==
		/// h &amp;&amp; pKeyL == l)". For "не равно" one differing register is enough, so the two are
		/// joined with "||".
		/// </summary>
		private static string KeyCompareCode(Key key, string operation)
		{
			string Str = "";
			Str += "(pKeyH " + GetIfOperationSign(operation) + " " + Convert.ToString(key.RegH);
			// The joiner looks only for the exact text "не равно". "параметр не равен" also yields
			// != through GetIfOperationSign, but it is joined with &&.
			Str += operation == "не равно" ? " || " : " && ";
			Str += "pKeyL " + GetIfOperationSign(operation) + " " + Convert.ToString(key.RegL) + ")";
			return Str;
		}		
		
		/// <summary>
		/// Emits a condition that holds when pReceiveSMS returns 0 for this phone and hex-encoded
		/// message. The addresses of pTmpInt[0] and pTmpFlt[0] are passed so that the received
		/// parameter lands there. MakeIF then compares those slots, and MakeAction reads them for
		/// "Вх.СМС параметр". The phone is placed between quotes exactly as given.
		/// </summary>
		private static string SmsIfReceiveCode(string Message, string Phone)
		{ 
			string Str = "";
			Str += "pReceiveSMS(\"";
            Str += Phone + "\", \"";
            Str += GetUnicodeString(Message) + "\", &pTmpInt[0], &pTmpFlt[0]) == 0";
			return Str;
		}
		
		/// <summary>
		/// Emits a complete pSendSMS statement ending in ";\r\n". It passes &amp;pTmpInt[1] or
		/// &amp;pTmpFlt[1] as the parameter and NULL for the other. MakeAction writes the
		/// assignment to that same slot just before, so isIntParam must match the slot that was
		/// assigned.
		/// </summary>
		private static string SmsSendCode(string Message, string Phone, bool isIntParam)
		{ 
			string Str = "";
			Str += "pSendSMS(\"";
            Str += Phone + "\", \"";
            Str += GetUnicodeString(Message) + "\", ";
            if (isIntParam)
                Str += "&pTmpInt[1], NULL);\r\n";
            else
                Str += "NULL, &pTmpFlt[1]);\r\n";
			return Str;
		}

		/// <summary>
		/// Sends with both parameter pointers NULL. Unlike SmsSendCode it ends at ";" with no line
		/// break, and MakeAction returns right after it, so the next statement begins on the same
		/// line.
		/// </summary>
		private static string SmsSendEmptyCode(string Message, string Phone)
		{ 
			string Str = "";
			Str += "pSendSMS(\"";
            Str += Phone + "\", \"";
            Str += GetUnicodeString(Message) + "\", NULL, NULL);";
			return Str;
		}
		
		/// <summary>
		/// Maps each plain operation name and its "параметр ..." form to the same C operator. Any
		/// other text, such as "получена" or "прибавить", returns null. Writing or concatenating
		/// null adds nothing, so no operator appears in the output in that case.
		/// </summary>
		private static string GetIfOperationSign(string operation)
		{
			switch (operation)
			{
				case "равно":
				case "параметр равен":
					return "==";
				case "не равно":
				case "параметр не равен":
					return "!=";
				case "больше":
				case "параметр больше":
					return ">";
				case "меньше":
				case "параметр меньше":
					return "<";
			}
			return null;
		}
		
		/// <summary>
		/// Writes "if(" plus one parenthesised clause per enabled operator in the script's ifArray,
		/// joined by &amp;&amp; for Conjunction and by || otherwise. The last clause writes "))",
		/// closing both itself and the if. Most clauses are "left sign right"; key, SMS and
		/// date/time left operands build their whole clause themselves and continue to the next
		/// operator. Example: two clauses under Conjunction give "if((pInts[0]&gt;5) &amp;&amp;
		/// (pGetTimer(1)==0))". With no enabled operators the output is just "if(1)".
		/// </summary>
		private static void MakeIF(StreamWriter stream, Script script, DataBase dataset)
		{	
			// Filtering first fixes the list, so the later last-element test marks the last
			// enabled operator rather than the last entry in ifArray.
			List<Operator> ifarray = new List<Operator>();
			foreach(Operator oper in script.ifArray)
			{
				if(oper.Enabled == true)
				{
					ifarray.Add(oper);
				}
			}
			stream.Write("if(");
			if (ifarray.Count == 0) 
			{
				stream.Write("1)");
			}
			foreach(Operator op in ifarray)
			{	
				//LeftOperands
				object ObjLeft1 = dataset.GetObjectByName(op.LeftOperand1 as string);
				// When no DataBase object has this name, the raw operand stays. This is how
				// category strings such as "Переменная", "Значение" or "Ключ/СМС" reach the
				// branches below.
				if (ObjLeft1 == null)
				{
					ObjLeft1 = op.LeftOperand1;
				}			
				object ObjLeft2 = null;
				// For a device, the second operand names a field of its type; the first field with
				// that name is taken, and no match leaves the raw operand.
				if(ObjLeft1 is Device)
				{				
					foreach(DeviceField tmpField in (ObjLeft1 as Device).Type.Fields)
					{
						if((op.LeftOperand2 as string) == tmpField.Name)
						{
							ObjLeft2 = tmpField;
							break;
						}
					}
				}
				else
				{
					// Otherwise the second operand names a DataBase object, such as a Variable,
					// DelayTimer, IRCommand, SMS, Key or SpiderDateTime, or stays a string such as
					// a literal value.
					ObjLeft2 = dataset.GetObjectByName(op.LeftOperand2 as string);
				}
				if (ObjLeft2 == null)
				{
					ObjLeft2 = op.LeftOperand2;
				}
				
				//RightOperands
				object ObjRight1 = dataset.GetObjectByName(op.RightOperand1 as string);
				// The right operands are resolved by the same rules as the left ones, so branches
				// below can test ObjRight1 for Device or a category string.
				if (ObjRight1 == null)
				{
					ObjRight1 = op.RightOperand1;
				}			
				object ObjRight2 = null;
				if(ObjRight1 is Device)
				{
					foreach(DeviceField tmpField in (ObjRight1 as Device).Type.Fields)
					{
						if((op.RightOperand2 as string) == tmpField.Name)
						{
							ObjRight2 = tmpField;
							break;
						}
					}
				}
				else
				{
					ObjRight2 = dataset.GetObjectByName(op.RightOperand2 as string);
				}
				if (ObjRight2 == null)
				{
					ObjRight2 = op.RightOperand2;
				}
				
				// Every clause opens here; its closing parenthesis comes with the joiner at the
				// end of the clause.
				stream.Write("(");
				if(ObjLeft1 is Device)
				{
					//тип "Блок"
					stream.Write( GettingDeviceValueCode((ObjLeft1 as Device).Address, ObjLeft2 as DeviceField) );
				}
				else if(ObjLeft1 is string)
				{
					if (ObjLeft1 as string == "Переменная") 
					{
						//тип "Переменная"	
						if( (ObjLeft2 as Variable).DataType == VariableDataType.Int )
						{
							stream.Write( GettingIntVarValueCode((ObjLeft2 as Variable).SlotAddress) );
						}
						else if( (ObjLeft2 as Variable).DataType == VariableDataType.Float )
						{
							stream.Write( GettingFltVarValueCode((ObjLeft2 as Variable).SlotAddress) );
						}
					}					
					else if (ObjLeft1 as string == "Таймер") 
					{
						//тип "Таймер"
						stream.Write( GettingTimerValueCode((ObjLeft2 as DelayTimer).SlotAddress) );
					}
					else if (ObjLeft1 as string == "ИК-команда") 
					{
						//тип "ИК-команда"
						stream.Write( (ObjLeft2 as IRCommand).Address );
					}
					else if (ObjLeft1 as string == "Значение") 
					{
						//тип "Значение"
						ObjLeft2 = (ObjLeft2 as string).Replace(",",".");
						// A literal "Значение" is written as it stands after the comma-to-dot
						// change, so it must already be valid C text.
						stream.Write( (ObjLeft2 as string) );
					}
					else if (ObjLeft1 as string == "Ключ/СМС")
					{	
						if (ObjLeft2 as string == "Ключ") 
						{
							//тип "Ключ"
							if (ObjRight2 is Key) 
							{
								// A key on the left must be compared with a Key resolved on the
								// right. Anything else throws, which ends generation, and MakeCode
								// reports it as false.
								stream.Write( KeyCompareCode(ObjRight2 as Key, op.SignOperation) );
							}
							else
							{
								throw new Exception("Тип данных не соответствует аргументу. Попытка сравнить ключ с левым значением");
							}
							// The key clause closes and joins itself, and continue skips the
							// generic sign-and-right-operand code below.
							if (op != ifarray[ifarray.Count - 1])
							{
								if (script.LogicType == LogicType.Conjunction)
								{
									stream.Write(") && ");
								}
								else
								{
									stream.Write(") || ");
								}
							}
							else
							{
								stream.Write("))");
							}
							continue;
						}
						else if(ObjLeft2 is SMS)
						{						
							// "получена" only tests that the message arrived; the received
							// parameter is not compared.
							if(op.SignOperation == "получена")
							{
								stream.Write( SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber) );	
							}
							else
							{
								// For any other sign the clause becomes "(receive test && slot 0
								// sign right value)". The right operand's type picks pTmpInt[0] or
								// pTmpFlt[0].
								if(ObjRight1 is Device)
								{
									// A device field whose DataType is not Int is compared through
									// the float slot.
									if((ObjRight2 as DeviceField).DataType == FieldDataType.Int)
									{
										stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
										stream.Write(" && pTmpInt[0]" + GetIfOperationSign(op.SignOperation));
									}
									else
									{
										stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
										stream.Write(" && pTmpFlt[0]" + GetIfOperationSign(op.SignOperation));
									}
									stream.Write( GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField) );
									stream.Write(")");
								}
								else if(ObjRight1 is string)
								{
									if ((ObjRight1 as string) == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
											stream.Write(" && pTmpInt[0]" + GetIfOperationSign(op.SignOperation));
											stream.Write( GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress) );
											stream.Write(")");
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
											stream.Write(" && pTmpFlt[0]" + GetIfOperationSign(op.SignOperation));
											stream.Write( GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress) );
											stream.Write(")");
										}
									}					
									else if ((ObjRight1 as string) == "Таймер") 
									{
										//тип "Таймер"
										stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
										stream.Write(" && pTmpInt[0]" + GetIfOperationSign(op.SignOperation));
										stream.Write( GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress) );
										stream.Write(")");
									}
									else if ((ObjRight1 as string) == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										// A whole number such as "7" gives 7 % 1 == 0 and is
										// written as the integer 7 against pTmpInt[0]. The full
										// clause then reads "((pReceiveSMS(...) == 0 &&
										// pTmpInt[0]>7)" before the joiner. A number with a
										// fraction is compared against pTmpFlt[0] using its text
										// as written.
										if(Convert.ToDouble(ObjRight2 as string) % 1 == 0)
										{
											//Целое число
											stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
											stream.Write(" && pTmpInt[0]" + GetIfOperationSign(op.SignOperation));
											stream.Write(Convert.ToInt32(Convert.ToDouble(ObjRight2 as string)));
										}
										else
										{
											//Дробное число
											stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
											stream.Write(" && pTmpFlt[0]" + GetIfOperationSign(op.SignOperation));
											stream.Write( ObjRight2 as string );
										}
										stream.Write(")");
									}
									else if ((ObjRight1 as string) == "ИК-команда") 
									{
										//тип "ИК-команда"
										stream.Write("(" + SmsIfReceiveCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber));
										stream.Write(" && pTmpInt[0]" + GetIfOperationSign(op.SignOperation));
										stream.Write( (ObjRight2 as IRCommand).Address );
										stream.Write(")");
									}
								}
							}
						}
						// This is reached for every "Ключ/СМС" left operand that is not a key, so
						// an SMS clause still closes and joins even when no right-operand branch
						// matched.
						if (op != ifarray[ifarray.Count - 1])
						{
							if (script.LogicType == LogicType.Conjunction)
							{
								stream.Write(") && ");
							}
							else
							{
								stream.Write(") || ");
							}
						}
						else
						{
							stream.Write("))");
						}						
						continue;
					}					
					else if (ObjLeft1 as string == "Дата/Время")
					{
						// The compared value is either the right operand as a whole SpiderDateTime
						// (for "Дата" and "Время") or this fresh instance with one field set to a
						// C expression taken from the right operand.
						SpiderDateTime datetimeLeft = new SpiderDateTime();
						switch (ObjLeft2 as string)
						{
							case "Дата":
								if (ObjRight2 is SpiderDateTime)
								{
									datetimeLeft = ObjRight2 as SpiderDateTime;
								}
								break;
							case "Время":
								if (ObjRight2 is SpiderDateTime)
								{
									datetimeLeft = ObjRight2 as SpiderDateTime;
								}
								break;
							case "День":
								if (ObjRight1 is Device)
								{
									datetimeLeft.Day = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.Day = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.Day = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.Day = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.Day = ObjRight2 as string;
									}
								}
								break;
							case "Месяц":
								if (ObjRight1 is Device)
								{
									datetimeLeft.Month = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.Month = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.Month = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.Month = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.Month = ObjRight2 as string;
									}
								}
								break;
							case "Год":
								if (ObjRight1 is Device)
								{
									datetimeLeft.Year = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.Year = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.Year = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.Year = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.Year = ObjRight2 as string;
									}
								}
								break;
							// Example: "Часы" with an integer variable in slot 2 sets Hour to
							// "pInts[2]", which then appears as the fourth argument of pTimeCmp.
							case "Часы":
								if (ObjRight1 is Device)
								{
									datetimeLeft.Hour = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.Hour = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.Hour = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.Hour = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.Hour = ObjRight2 as string;
									}
								}
								break;
							case "Минуты":
								if (ObjRight1 is Device)
								{
									datetimeLeft.Minute = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.Minute = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.Minute = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.Minute = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.Minute = ObjRight2 as string;
									}
								}
								break;
							case "Секунды":
								if (ObjRight1 is Device)
								{
									datetimeLeft.Second = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.Second = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.Second = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.Second = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.Second = ObjRight2 as string;
									}
								}								
								break;
							case "День недели":
								if (ObjRight1 is Device)
								{
									datetimeLeft.DayOfWeek = GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField);
								}
								else if (ObjRight1 is string)
								{
									if (ObjRight1 as string == "Переменная") 
									{
										//тип "Переменная"	
										if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
										{
											datetimeLeft.DayOfWeek = GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
										else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
										{
											datetimeLeft.DayOfWeek = GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress);
										}
									}					
									else if (ObjRight1 as string == "Таймер") 
									{
										//тип "Таймер"
										datetimeLeft.DayOfWeek = GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress);
									}
									else if (ObjRight1 as string == "Значение") 
									{
										//тип "Значение"
										ObjRight2 = (ObjRight2 as string).Replace(",",".");
										datetimeLeft.DayOfWeek = ObjRight2 as string;
									}
								}	
								break;
						}
						// The sign is passed to pTimeCmp as a number: 1 to 4 for the four
						// recognised names, and 0 when none matches.
						int currOperation = 0;
						switch(op.SignOperation)
						{
							case "равно":
								currOperation = 1;
								break;
							case "не равно":
								currOperation = 2;
								break;
							case "больше":
								currOperation = 3;
								break;
							case "меньше":
								currOperation = 4;
								break;
						}
						// The date/time clause never writes a C comparison operator; pTimeCmp
						// receives the code instead and the clause tests its result against 0.
						stream.Write( TimeCompareCode(datetimeLeft, currOperation) );
						if (op != ifarray[ifarray.Count - 1])
						{
							if (script.LogicType == LogicType.Conjunction)
							{
								stream.Write(") && ");
							}
							else if (script.LogicType == LogicType.Disjunction)
							{
								stream.Write(") || ");
							}
						}
						else
						{
							stream.Write("))");
						}							
						continue;
					}
				}
				
				// Generic clause: the operator from GetIfOperationSign, then the right operand in
				// the same read forms used for the left.
				stream.Write( GetIfOperationSign(op.SignOperation) );
				if (ObjRight1 is Device)
				{
					//тип "Блок"
					stream.Write( GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField) );
				}
				else if (ObjRight1 is string)
				{
					if ((ObjRight1 as string) == "Переменная") 
					{
						//тип "Переменная"	
						if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
						{
							stream.Write( GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress) );
						}
						else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
						{
							stream.Write( GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress) );
						}
					}					
					else if ((ObjRight1 as string) == "Таймер") 
					{
						//тип "Таймер"
						stream.Write( GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress) );
					}
					else if ((ObjRight1 as string) == "Значение") 
					{
						//тип "Значение"
						ObjRight2 = (ObjRight2 as string).Replace(",",".");
						stream.Write( ObjRight2 as string );
					}
					else if ((ObjRight1 as string) == "ИК-команда") 
					{
						//тип "ИК-команда"
						stream.Write( (ObjRight2 as IRCommand).Address );
					}
				}
				
				// The last operator closes the clause and the if with "))"; every earlier one
				// closes its clause and adds the script's joiner.
				if(op != ifarray[ifarray.Count - 1])
				{
					if(script.LogicType == LogicType.Conjunction)
					{
						stream.Write(") && ");
					}
					else
					{
						stream.Write(") || ");
					}
				}
				else
				{
					stream.Write("))");
				}
			}						
		}
		
		/// <summary>
		/// Writes one C statement for a then or else operator. The left operand chooses the target
		/// prefix through the setter helpers. A formula then adds the target's current value and
		/// "+" or "-", after which come the right value expression, a ")" for device and timer
		/// setters, and ";\r\n". Example: an integer variable in slot 3, "прибавить" and value "5"
		/// give "pInts[3]=pInts[3]+5;", and device 2 field 4 set to 1 gives "pSetNodeVar(2,4,1);".
		/// SMS targets write complete statements and return early.
		/// </summary>
		private static void MakeAction(StreamWriter stream, Operator Oper, DataBase dataset)
		{
			//LeftOperands
			object ObjLeft1 = dataset.GetObjectByName(Oper.LeftOperand1 as string);
			if(ObjLeft1 == null)
			{
				ObjLeft1 = Oper.LeftOperand1;
			}			
			object ObjLeft2 = null;
			// Operand resolution repeats MakeIF: a DataBase lookup by name, a field lookup for
			// devices, and the raw operand kept when nothing matches.
			if(ObjLeft1 is Device)
			{				
				foreach(DeviceField tmpField in (ObjLeft1 as Device).Type.Fields)
				{
					if((Oper.LeftOperand2 as string) == tmpField.Name)
					{
						ObjLeft2 = tmpField;
						break;
					}
				}
			}
			else
			{
				ObjLeft2 = dataset.GetObjectByName(Oper.LeftOperand2 as string);
			}
			if (ObjLeft2 == null)
			{
				ObjLeft2 = Oper.LeftOperand2;
			}
			
			//RightOperands
			object ObjRight1 = dataset.GetObjectByName(Oper.RightOperand1 as string);
			if (ObjRight1 == null)
			{
				ObjRight1 = Oper.RightOperand1;
			}			
			object ObjRight2 = null;
			if(ObjRight1 is Device)
			{
				foreach(DeviceField tmpField in (ObjRight1 as Device).Type.Fields)
				{
					if((Oper.RightOperand2 as string) == tmpField.Name)
					{
						ObjRight2 = tmpField;
						break;
					}
				}
			}
			else
			{
				ObjRight2 = dataset.GetObjectByName(Oper.RightOperand2 as string);
			}
			if (ObjRight2 == null)
			{
				ObjRight2 = Oper.RightOperand2;
			}
			
			// The left operand is the target; from here on, each branch writes only the opening
			// part of the statement.
			if(ObjLeft1 is Device)
			{
				stream.Write( SettingDeviceValueCode((ObjLeft1 as Device).Address, (ObjLeft2 as DeviceField).Address) );
			}
			else if(ObjLeft1 is string)
			{
				if ((ObjLeft1 as string) == "Переменная") 
				{
					//тип "Переменная"	
					if( (ObjLeft2 as Variable).DataType == VariableDataType.Int )
					{
						stream.Write( SettingIntVarValueCode((ObjLeft2 as Variable).SlotAddress) );
					}
					else if( (ObjLeft2 as Variable).DataType == VariableDataType.Float )
					{
						stream.Write( SettingFltVarValueCode((ObjLeft2 as Variable).SlotAddress) );
					}
				}					
				else if ((ObjLeft1 as string) == "Таймер") 
				{
					//тип "Таймер"
					stream.Write( SettingTimerValueCode((ObjLeft2 as DelayTimer).SlotAddress) );
				}
				else if ((ObjLeft1 as string) == "СМС")
				{	
					// An SMS target produces its own statements and returns. Any SignOperation
					// other than the two below falls through to the formula and right-value code.
					if(ObjLeft2 is SMS)
					{						
						bool isIntParam = true;
						if(Oper.SignOperation == "послать")
						{
							// "послать" sends the message with no parameter and ends the statement
							// at once.
							stream.Write( SmsSendEmptyCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber) );
							return;
						}
						else if(Oper.SignOperation == "послать с параметром")
						{
							// "послать с параметром" first assigns the value to pTmpInt[1] or
							// pTmpFlt[1], chosen by the value's type. Example: a float variable in
							// slot 2 gives "pTmpFlt[1] = pFloats[2];\r\n" followed by pSendSMS
							// with NULL and &pTmpFlt[1].
							if(ObjRight1 is Device)
							{
								if((ObjRight2 as DeviceField).DataType == FieldDataType.Int)
								{
									isIntParam = true;
									stream.Write( "pTmpInt[1] = " );
								}
								else if((ObjRight2 as DeviceField).DataType == FieldDataType.Float)
								{
									isIntParam = false;
									stream.Write( "pTmpFlt[1] = " );
								}
								stream.Write( GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField) );
							}
							else if(ObjRight1 is string)
							{
								if ((ObjRight1 as string) == "Переменная") 
								{
									//тип "Переменная"	
									if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
									{
										isIntParam = true;
										stream.Write( "pTmpInt[1] = " );
										stream.Write( GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress) );
									}
									else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
									{
										isIntParam = false;
										stream.Write( "pTmpFlt[1] = " );
										stream.Write( GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress) );
									}
								}					
								else if ((ObjRight1 as string) == "Таймер") 
								{
									//тип "Таймер"	
									isIntParam = true;
									stream.Write( "pTmpInt[1] = " );
									stream.Write( GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress) );
								}
								else if ((ObjRight1 as string) == "Значение") 
								{
									//тип "Значение"
									ObjRight2 = (ObjRight2 as string).Replace(",",".");
									// A value with a fractional part goes to the float slot as
									// written; a whole value such as "7" is written as the integer
									// 7 into pTmpInt[1].
									if(Convert.ToDouble(ObjRight2 as string) % 1 != 0)
									{
										//Дробное число
										isIntParam = false;
										stream.Write( "pTmpFlt[1] = " );
										stream.Write( ObjRight2 as string );
									}
									else
									{
										//Целое число
										isIntParam = true;
										stream.Write( "pTmpInt[1] = " );
										stream.Write( Convert.ToInt32(Convert.ToDouble(ObjRight2 as string)) );
									}
								}
								else if ((ObjRight1 as string) == "ИК-команда") 
								{
									//тип "ИК-команда"
									isIntParam = true;
									stream.Write( "pTmpInt[1] = " );
									stream.Write( (ObjRight2 as IRCommand).Address );
								}
							}
							stream.Write(";\r\n");
							// isIntParam carries the slot choice made above into SmsSendCode, so
							// the pointer passed to pSendSMS is the slot that was just assigned.
							stream.Write( SmsSendCode((ObjLeft2 as SMS).Message, (ObjLeft2 as SMS).PhoneNumber, isIntParam) );
							return;
						}
					}
				}
			}
			
			// A formula repeats the target's current value before the right value, giving target =
			// target + value or target = target - value. Other signs write nothing here, leaving a
			// plain assignment.
			if(Oper.IsFormula == true)
			{
				switch (Oper.SignOperation) 
				{
					case "прибавить":
						if(ObjLeft1 is Device)
						{
							//тип "Блок"
							stream.Write( GettingDeviceValueCode((ObjLeft1 as Device).Address, ObjLeft2 as DeviceField) );
						}
						else if(ObjLeft1 is string)
						{
							if((ObjLeft1 as string) == "Переменная") 
							{
								//тип "Переменная"	
								if( (ObjLeft2 as Variable).DataType == VariableDataType.Int )
								{
									stream.Write( GettingIntVarValueCode((ObjLeft2 as Variable).SlotAddress) );
								}
								else if( (ObjLeft2 as Variable).DataType == VariableDataType.Float )
								{
									stream.Write( GettingFltVarValueCode((ObjLeft2 as Variable).SlotAddress) );
								}
							}					
							else if((ObjLeft1 as string) == "Таймер") 
							{
								//тип "Таймер"
								stream.Write( GettingTimerValueCode((ObjLeft2 as DelayTimer).SlotAddress) );
							}
						}
						stream.Write("+");
						break;
						
					case "вычесть":
						if(ObjLeft1 is Device)
						{				
							//тип "Блок"
							stream.Write( GettingDeviceValueCode((ObjLeft1 as Device).Address, ObjLeft2 as DeviceField) );
						}
						else if(ObjLeft1 is string)
						{
							if((ObjLeft1 as string) == "Переменная") 
							{
								//тип "Переменная"	
								if( (ObjLeft2 as Variable).DataType == VariableDataType.Int )
								{
									stream.Write( GettingIntVarValueCode((ObjLeft2 as Variable).SlotAddress) );
								}
								else if( (ObjLeft2 as Variable).DataType == VariableDataType.Float )
								{
									stream.Write( GettingFltVarValueCode((ObjLeft2 as Variable).SlotAddress) );
								}
							}					
							else if((ObjLeft1 as string) == "Таймер") 
							{
								//тип "Таймер"
								stream.Write( GettingTimerValueCode((ObjLeft2 as DelayTimer).SlotAddress) );
							}
						}
						stream.Write("-");
						break;
				}
			}
			
			// The right value is written in the same forms MakeIF uses for reads, after the target
			// prefix and any formula part.
			if(ObjRight1 is Device)
			{
				//тип "Блок"
				stream.Write( GettingDeviceValueCode((ObjRight1 as Device).Address, ObjRight2 as DeviceField) );
			}
			else if(ObjRight1 is string)
			{
				if ((ObjRight1 as string) == "Переменная") 
				{
					//тип "Переменная"	
					if( (ObjRight2 as Variable).DataType == VariableDataType.Int )
					{
						stream.Write( GettingIntVarValueCode((ObjRight2 as Variable).SlotAddress) );
					}
					else if( (ObjRight2 as Variable).DataType == VariableDataType.Float )
					{
						stream.Write( GettingFltVarValueCode((ObjRight2 as Variable).SlotAddress) );
					}
				}					
				else if ((ObjRight1 as string) == "Таймер") 
				{
					//тип "Таймер"
					stream.Write( GettingTimerValueCode((ObjRight2 as DelayTimer).SlotAddress) );
				}
				else if ((ObjRight1 as string) == "Значение") 
				{
					//тип "Значение"
					ObjRight2 = (ObjRight2 as string).Replace(",",".");
					stream.Write( ObjRight2 as string );
				}
				else if ((ObjRight1 as string) == "ИК-команда") 
				{
					//тип "ИК-команда"
					stream.Write( (ObjRight2 as IRCommand).Address );
				}
				else if((ObjRight1 as string) == "СМС" && (ObjRight2 as string) == "Вх.СМС параметр")
				{
					// "Вх.СМС параметр" reads the parameter that a pReceiveSMS in the condition
					// stored in slot 0, choosing the slot by the target's type. Example: a float
					// variable target in slot 1 gives "pFloats[1]=pTmpFlt[0];".
					if(ObjLeft1 is Device)
					{
						if((ObjLeft2 as DeviceField).DataType == FieldDataType.Int)
						{
							stream.Write("pTmpInt[0]");
						}
						else
						{
							stream.Write("pTmpFlt[0]");
						}
					}
					else if(ObjLeft1 is string)
					{
						if ((ObjLeft1 as string) == "Переменная") 
						{
							//тип "Переменная"	
							if( (ObjLeft2 as Variable).DataType == VariableDataType.Int )
							{
								stream.Write( "pTmpInt[0]" );
							}
							else if( (ObjLeft2 as Variable).DataType == VariableDataType.Float )
							{
								stream.Write( "pTmpFlt[0]" );
							}
						}					
						else if ((ObjLeft1 as string) == "Таймер") 
						{
							//тип "Таймер"
							stream.Write( "pTmpInt[0]" );
						}
					}
				}
			}
			
			// This closes the open calls started by SettingDeviceValueCode and
			// SettingTimerValueCode; for example, a timer in slot 1 set to 10 gives
			// "pSetTimer(1,10);".
			if(ObjLeft1 is Device || ObjLeft2 is DelayTimer)
			{
				stream.Write(")");
			}
			
			stream.Write(";\r\n");
		}

		/// <summary>
		/// Writes the generated C to src.c and returns true when generation finishes, false on any
		/// exception. The file holds the ccpScript texts first, then one if/else block per enabled
		/// Script, then a final "}" line; no "{" written by this method matches that last brace.
		/// </summary>
		public static bool MakeCode(DataBase dataset, string StartupPath)
		{
			StreamWriter stream = null;
			try
			{
				// This StreamWriter constructor replaces an existing file. If the folder does not
				// exist it throws, and the method returns false.
				stream = new StreamWriter(StartupPath + "\\compiler\\project\\src\\src.c" );
				
				// The DataBase is walked in its list order, so objects are emitted in that order;
				// reordering the list reorders scripts in the generated code.
				foreach (object obj in dataset)
				{
					// ccpScript text is copied without change, each followed by a line break,
					// ahead of all generated blocks.
					if(obj is ccpScript)
					{
						stream.Write((obj as ccpScript).Text);
						stream.Write("\r\n");
					}
				}
				

				// This second pass emits code only for Script objects whose Enabled flag is true;
				// the objects are visited in the same list order as the first pass.
				foreach (object obj in dataset)
				{
					if (obj is Script && (obj as Script).Enabled == true)
					{
						MakeIF(stream, (obj as Script), dataset);
						// The then braces are always written, so a script with no enabled then
						// operators still produces an empty block.
						stream.Write("\r\n{\r\n");
						foreach(Operator MakedOper in (obj as Script).thenArray)
						{
							if (MakedOper.Enabled == true)
							{
								MakeAction(stream, MakedOper, dataset);
							}
						}
						stream.Write("\r\n}");
						
						// Else operators are collected first so that "else" is emitted only when
						// at least one is enabled; the loop below therefore needs no Enabled test.
						List<Operator> elsearray = new List<Operator>();
						
						foreach(Operator oper in (obj as Script).elseArray)
						{
							if(oper.Enabled == true)
							{
								elsearray.Add(oper);
							}
						}
						if (elsearray.Count > 0)
						{
							stream.Write("\r\nelse");
							stream.Write("\r\n{\r\n");	
							foreach(Operator MakedOper in elsearray)
							{
								MakeAction(stream, MakedOper, dataset);
							}
							stream.Write("\r\n}");
						}
						stream.Write("\r\n");
					}
				}
				// WriteLine adds the line terminator after the closing brace.
				stream.WriteLine("}");

				// Any exception in generation, including those thrown by MakeIF for a key compared
				// with a left value, lands in the catch and is reported only as false; the writer
				// is closed there too, and the file may be left partly written.
				stream.Close();
			}
			catch(Exception)
			{
				if (stream != null)
					stream.Close();
				return false;
			}
			// True is returned only after the writer has been closed without an exception.
			return true;
		}
	}
}

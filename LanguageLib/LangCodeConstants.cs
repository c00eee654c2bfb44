/*
 * Supplies Russian names for object kinds, date and time parts, and the arithmetic or comparison
 * operations offered when building code or rules, plus one array that gathers a subset of those
 * names. The operation texts form two families: plain ones such as add or equal, and SMS-parameter
 * ones that put a parameter word before the comparison.
 */
using System;

namespace LanguageLib
{
    public static class LangCodeConstants
    {
        public const String IRcommand = "ИК-команда";
        public const String Variable = "Переменная";
        public const String DelayTimer = "Таймер";
        public const String Value = "Значение";
        public const String Key = "Ключ";
        public const String Sms = "СМС";
        public const String InSmsArg = "Вх.СМС параметр";
        public const String OutSmsText = "Исх.СМС текст";
        public const String OutSmsArg = "Исх.СМС параметр";
        public const String KeySms = "Ключ/СМС";
        public const String DateTime = "Дата/Время";
        public const String Date = "Дата";
        public const String Time = "Время";
        public const String Day = "День";
        public const String Month = "Месяц";
        public const String Year = "Год";
        public const String Hour = "Часы";
        public const String Minute = "Минуты";
        public const String Second = "Секунды";
        public const String DayOfWeek = "День недели";

        public const String OperationSend = "послать";
        public const String OperationSendWithArg = "послать с параметром";
        public const String OperationAdd = "прибавить";
        public const String OperationSubstract = "вычесть";
        public const String OperationEqual = "равно";
        public const String OperationNotEqual = "не равно";
        public const String OperationMore = "больше";
        public const String OperationLess = "меньше";
        public const String OperationRcv = "получена";

        public const String OperationSmsParamEqual = "параметр равен";
        public const String OperationSmsParamNotEqual = "параметр не равен";
        public const String OperationSmsParamMore = "параметр больше";
        public const String OperationSmsParamLess = "параметр меньше";

        /// <summary>
        /// Lists 16 of the names above in a fixed order, with Month placed before Day. The
        /// SMS-specific names (Sms, InSmsArg, OutSmsText, OutSmsArg) and every operation text are
        /// left out. Because the elements are constants, the array holds those same literal values
        /// from type initialization onward.
        /// </summary>
        public static String[] SysConsts =
        {
            IRcommand,
            Variable,
            DelayTimer,
            Value,
            Key,
            KeySms,
            DateTime,
            Date,
            Time,
            Month,
            Day,
            Year,
            Hour,
            Minute,
            Second,
            DayOfWeek,
        };
    }
}

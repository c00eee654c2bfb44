/*
 * Holds the fixed Russian-language captions, button labels and message texts for a dialog that
 * creates, edits or searches for a device. Field labels come first, followed by notifications and
 * errors. Every member is a compile-time string constant, so any code that reads one gets the
 * literal built into it when that code is compiled. Changing a text therefore means rebuilding
 * every assembly that uses it.
 */
using System;

namespace LanguageLib
{
    public static class LangAddDevicForm
    {
        public const String Device = "Устройство"; 
        public const String NewDevice = "Новое устройство";
        public const String EditDevice = "Редактировать устройство";
        public const String DeviceName = "Имя устройства";
        public const String InterfaceOfController = "Интерфейс контроллера";
        public const String DeviceAddress = "Адрес устройства";
        public const String DeviceType = "Тип устройства";
        public const String BtnOk = "ОК";
        public const String BtnCancel = "Отмена";
        public const String Search = "Поиск";
        /// <summary>
        /// Instruction text asking the user to press the service button on the device itself.
        /// </summary>
        public const String PressServicePin = "Нажмите сервисную кнопку на устройстве";
        public const String DeviceDescription = "Описание устройства";
        public const String ChangedType = "измененный";
        public const String Auto = "Автоматически";
        /*********************Уведомления и ошибки****************************/
        public const String Information = "Информация";
        public const String MessFindedDevice = "Найдено устройство";
        public const String MessCheckUnregisteredDevices = "Проверьте незарегистрированные устройства.";
        /// <summary>
        /// Joining two literals with + is still a constant expression, so this long message can
        /// stay a const. It warns that address 1 is reserved for the SPIDER main controller.
        /// </summary>
        public const String MessFirstAddressOnlyForSpider = "Адрес номер 1 доступен только для устройства Главный контроллер SPIDER! " +
                                                          "Если добавляется другое устройство, необходимо выбрать другой адрес!";
        public const String Error = "Ошибка";
        public const String ErrDublicateAddress = "Данный адрес уже присутствует в сети (код ошибки)!";
        public const String ErrUnknownTypeId = "Идентификатор найденного устройства неизвестен (код ошибки)!";
        public const String ErrNoDeviceName = "Не введено имя устройства!";
        public const String ErrNoSelectDeviceAddress = "Не выбран адрес устройства!";
        public const String ErrDublicateDeviceName = "Элемент с таким именем уже существует!";
        public const String ErrDeviceNameMoreThanMaxLength = "Слишком длинное имя устройства!";
        public const String ErrDeviceHasNotFound = "Устройство не найдено!";
        public const String ErrHasNotAddressSlots = "Лимит адресов исчерпан";
    }
}

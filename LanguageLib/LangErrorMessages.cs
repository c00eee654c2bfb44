/*
 * Collects the Russian error texts shown for three kinds of failure: faults in the communication
 * stack, in loading and saving stored data, and in adding a device. Each communication and data
 * text starts with a tag naming the layer it comes from (PORT, SLIP, DRIVER or DATALIB), so a user
 * can tell where a failure arose. Most communication texts also end with a dotted error code. All
 * members are string constants, so an edit takes effect only in assemblies rebuilt against this
 * one.
 */
using System;

namespace LanguageLib
{
    public static class LangErrorMessages
    {
        /*********************Сообщения об ошибке в работе с сетью****************************/
        public const String PORT_connection_failed = "PORT: Ошибка соединения (код ошибки: 1.1)";
        public const String PORT_send_data_error = "PORT: Ошибка отправки данных (код ошибки: 1.2)";
        public const String PORT_recieve_data_error = "PORT: Ошибка приема данных, таймаут истек (код ошибки: 1.3)";
        public const String SLIP_baddata = "SLIP: Приняты некорректные данные (код ошибки: 1.4)";
        public const String SLIP_convert_data_error = "SLIP: Ошибка преобразования данных в кадр (код ошибки: 1.5)";
        /// <summary>
        /// Unlike its neighbours, this success text has neither the DRIVER tag nor an error code;
        /// it is just the word ok.
        /// </summary>
        public const String DRIVER_ac_ok = "ok";
        /// <summary>
        /// The session-closed notice carries no error code, so it sits outside the 1.x numbering.
        /// </summary>
        public const String DRIVER_session_close = "DRIVER: Сессия закрыта";
        public const String DRIVER_ac_error = "DRIVER: Ошибка передачи (код ошибки: 1.6)";
        public const String DRIVER_ac_busy = "DRIVER: Нет ответа контроллера (код ошибки: 1.7)";
        public const String DRIVER_ac_baddata = "DRIVER: Попытка установить неверное значение (код ошибки: 1.8)";
        public const String DRIVER_ac_none = "DRIVER: Неверный код ответа (код ошибки: 1.9)";
        public const String DRIVER_fin_error = "DRIVER: Некорректное значение FIN-кода ответа! (код ошибки: 1.10)";
        public const String DRIVER_smallpack = "DRIVER: Некорректно малая длина ответа (код ошибки: 1.11)";
        public const String DRIVER_badaddress = "DRIVER: Некорректный адресат данных в ответе (код ошибки: 1.12)";
        public const String DRIVER_no_data_to_read = "DRIVER: Нет данных для чтения (код ошибки: 1.13)";
        public const String DRIVER_crc16_error = "DRIVER: принятые данные не прошли проверку CRC16 (код ошибки: 1.14)";
        public const String DRIVER_open_file_to_read_failed = "DRIVER: Ошибка доступа к файлу (код ошибки: 1.15)";
        public const String DRIVER_open_file_to_write_failed = "DRIVER: Ошибка создания файла (код ошибки: 1.16)";

        /*********************Ошибки БД****************************/
        public const String DATALIB_load_base_error = "DATALIB: Ошибка загрузки базового объекта из файла данных";
        public const String DATALIB_load_device_error = "DATALIB: Ошибка загрузки устройства из файла данных";
        public const String DATALIB_load_device_type_error = "DATALIB: Ошибка загрузки типа устройства из файла данных";
        public const String DATALIB_load_device_type_filed_error = "DATALIB: Ошибка загрузки поля типа устройства из файла данных";
        public const String DATALIB_load_variable_error = "DATALIB: Ошибка загрузки переменой из файла данных";
        public const String DATALIB_load_sms_error = "DATALIB: Ошибка загрузки SMS из файла данных";
        public const String DATALIB_load_key_error = "DATALIB: Ошибка загрузки ключа из файла данных";
        public const String DATALIB_load_ir_error = "DATALIB: Ошибка загрузки ИК-команды из файла данных";
        public const String DATALIB_load_timer_error = "DATALIB: Ошибка загрузки таймера из файла данных";

        public const String DATALIB_store_base_error = "DATALIB: Ошибка сохранения базового объекта из файла данных";
        public const String DATALIB_store_device_error = "DATALIB: Ошибка сохранения устройства из файла данных";
        public const String DATALIB_store_device_type_error = "DATALIB: Ошибка сохранения типа устройства из файла данных";
        public const String DATALIB_store_device_type_filed_error = "DATALIB: Ошибка сохранения поля типа устройства из файла данных";
        public const String DATALIB_store_variable_error = "DATALIB: Ошибка сохранения переменой из файла данных";
        public const String DATALIB_store_sms_error = "DATALIB: Ошибка сохранения SMS из файла данных";
        public const String DATALIB_store_key_error = "DATALIB: Ошибка сохранения ключа из файла данных";
        public const String DATALIB_store_ir_error = "DATALIB: Ошибка сохранения ИК-команды из файла данных";
        public const String DATALIB_store_timer_error = "DATALIB: Ошибка сохранения таймера из файла данных";

        /*********************Ошибки работы драйвера устройства****************************/
        public const String ADD_DEVICE_dublicate_address = "Данный адрес уже присутствует в сети (код ошибки)!";
        /// <summary>
        /// Likewise matches ErrUnknownTypeId in LangAddDevicForm word for word.
        /// </summary>
        public const String ADD_DEVICE_unknown_type_id = "Идентификатор найденного устройства неизвестен (код ошибки)!";
    }
}

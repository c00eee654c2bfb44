/* Stand-in for the controller's C compiler: the controller runtime that the generated logic
   calls (CodeGenerator.Generator), declared so the machine's cc can check the code. */
#ifndef SPIDER_H
#define SPIDER_H

#ifndef NULL
#define NULL ((void *)0)
#endif

/* Поля устройств сети: адрес устройства, адрес поля */
int pGetNodeVar(int node, int field);
void pSetNodeVar(int node, int field, int value);

/* Таймеры */
int pGetTimer(int slot);
void pSetTimer(int slot, int value);

/* Переменные */
extern int pInts[];
extern float pFloats[];

/* Дата/время: части 0xFF - любое значение; op 1 равно, 2 не равно, 3 больше, 4 меньше */
int pTimeCmp(int day, int month, int year, int hour, int minute, int second, int dayofweek, int op);

/* Ключ */
extern int pKeyH;
extern int pKeyL;

/* СМС: текст в hex (4 цифры на символ UTF-16), параметр в *pi или *pf; 0 - успех */
int pReceiveSMS(const char *phone, const char *hex, int *pi, float *pf);
int pSendSMS(const char *phone, const char *hex, int *pi, float *pf);

/* Параметр принятой ([0]) и отправляемой ([1]) СМС */
extern int pTmpInt[];
extern float pTmpFlt[];

/* Логика контроллера, вызывается в каждом цикле */
void pLogic(void);

#endif

/* Stands in for coredll.dll of Windows CE: the functions the program's jobs reach, with plain
   working answers on this machine. */
#define _GNU_SOURCE
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <sys/time.h>

typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

typedef struct {
    uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
    uint32_t BatteryLifeTime, BatteryFullLifeTime;
    uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
    uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime, BatteryVoltage, BatteryCurrent,
        BatteryAverageCurrent, BatteryAverageInterval, BatterymAHourConsumed, BatteryTemperature,
        BackupBatteryVoltage;
    uint8_t BatteryChemistry;
} SYSTEM_POWER_STATUS_EX2;

static void to_systemtime(const struct tm *t, int ms, SYSTEMTIME *st)
{
    st->wYear = t->tm_year + 1900; st->wMonth = t->tm_mon + 1; st->wDayOfWeek = t->tm_wday;
    st->wDay = t->tm_mday; st->wHour = t->tm_hour; st->wMinute = t->tm_min; st->wSecond = t->tm_sec;
    st->wMilliseconds = ms;
}

/* The real UTC clock. */
void GetSystemTime(SYSTEMTIME *st)
{
    struct timeval tv; struct tm t;
    gettimeofday(&tv, NULL);
    gmtime_r(&tv.tv_sec, &t);
    to_systemtime(&t, tv.tv_usec / 1000, st);
}

/* Reports success and leaves this machine's clock as it is. */
int SetSystemTime(const SYSTEMTIME *st) { (void)st; return 1; }

/* Silent success. */
int PlaySound(const void *sound, void *module, unsigned flags) { (void)sound; (void)module; (void)flags; return 1; }

int LoadCursor(int instance, int id) { (void)instance; return id; }
int SetCursor(int handle) { (void)handle; return 0; }

/* A terminal on its charger with a full battery. */
unsigned GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 *status, unsigned len, int update)
{
    SYSTEM_POWER_STATUS_EX2 s;
    (void)update;
    memset(&s, 0, sizeof s);
    s.ACLineStatus = 1; s.BatteryFlag = 1; s.BatteryLifePercent = 100;
    s.BatteryLifeTime = s.BatteryFullLifeTime = 0xFFFFFFFF;
    s.BackupBatteryFlag = 1; s.BackupBatteryLifePercent = 100;
    s.BackupBatteryLifeTime = s.BackupBatteryFullLifeTime = 0xFFFFFFFF;
    s.BatteryVoltage = 4200; s.BatteryTemperature = 250; s.BackupBatteryVoltage = 3000;
    s.BatteryChemistry = 5; /* lithium-ion */
    if (len > sizeof s) len = sizeof s;
    memcpy(status, &s, len);
    return len;
}

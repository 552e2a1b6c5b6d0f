/* Stands in for ril.dll of Windows CE, the terminal's radio interface: the four functions
   CellTowerInfo.cs calls. Each request answers at once through the result callback given to
   RIL_Initialize, with a fixed cell tower and a good signal, as a terminal in coverage does. */
#include <stdint.h>
#include <stdlib.h>

typedef void (*RILRESULTCALLBACK)(uint32_t dwCode, intptr_t hrCmdID, const void *lpData, uint32_t cbData, uint32_t dwParam);

typedef struct { RILRESULTCALLBACK result; uint32_t param; } RIL;

/* At the offsets CellTowerInfo.cs declares; the words it skips (24, 32) stay 0. */
typedef struct {
    uint32_t dwSize, dwParams, dwMobileCountryCode, dwMobileNetworkCode, dwLocationAreaCode, dwCellID,
        unread24, dwBaseStationID, unread32, dwRxLevel;
} RILCELLTOWERINFO;

typedef struct {
    uint32_t dwSize, dwParams;
    int32_t nSignalStrength;
    uint32_t nMinSignalStrength, nMaxSignalStrength, dwBitErrorRate, nLowSignalStrength, nHighSignalStrength;
} RILSIGNALQUALITY;

#define RIL_RESULT_OK 1
#define COMMAND_ID 1

intptr_t RIL_Initialize(uint32_t dwIndex, RILRESULTCALLBACK pfnResult, void *pfnNotify,
                        uint32_t dwNotificationClasses, uint32_t dwParam, RIL **lphRil)
{
    RIL *ril = calloc(1, sizeof(RIL));
    ril->result = pfnResult;
    ril->param = dwParam;
    *lphRil = ril;
    return 0;
}

/* Requests return a command id (positive) and answer through the callback. */
intptr_t RIL_GetCellTowerInfo(RIL *ril)
{
    RILCELLTOWERINFO info = { sizeof(RILCELLTOWERINFO), 0, 214, 7, 1000, 12345, 0, 1, 0, 40 };
    ril->result(RIL_RESULT_OK, COMMAND_ID, &info, sizeof(info), ril->param);
    return COMMAND_ID;
}

/* -60 dBm, well above the minimum in config.txt (-90). */
intptr_t RIL_GetSignalQuality(RIL *ril)
{
    RILSIGNALQUALITY quality = { sizeof(RILSIGNALQUALITY), 0, -60, (uint32_t)-113, (uint32_t)-51, 0, (uint32_t)-100, (uint32_t)-60 };
    ril->result(RIL_RESULT_OK, COMMAND_ID, &quality, sizeof(quality), ril->param);
    return COMMAND_ID;
}

intptr_t RIL_Deinitialize(RIL *ril)
{
    free(ril);
    return 0;
}

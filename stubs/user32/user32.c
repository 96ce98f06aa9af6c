/*
 * STAND-IN for the two user32 calls of the data layer (Configuration), built as libuser32.so for
 * the tests under Mono: the system double-click time, held in memory.
 */
#define SPI_SETDOUBLECLICKTIME 32

static int s_doubleClickTime = 500;

int GetDoubleClickTime(void)
{
    return s_doubleClickTime;
}

int SystemParametersInfo(int uAction, int uParam, const void *lpvParam, int fuWinIni)
{
    (void)lpvParam;
    (void)fuWinIni;
    if (uAction != SPI_SETDOUBLECLICKTIME)
    {
        return 0;
    }
    s_doubleClickTime = uParam;
    return 1;
}

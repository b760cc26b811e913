/* Stand-in for pos_ad_dll.dll, the native library of the POS hardware: the cash drawer kick
 * (OpenCashDrawerEx) and the scale tare through the IDNET_Service (clear_tare). No drawer or
 * scale is attached: the drawer kick is only reported on standard error, and clearing the tare
 * answers -1, the code for "no connection to IDNET_Service". Built as libpos_ad_dll.so, the
 * name Mono probes for the DllImport "pos_ad_dll.dll". */
#include <stdio.h>
#include <string.h>

int OpenCashDrawerEx(void)
{
    fprintf(stderr, "pos_ad_dll: cash drawer kick\n");
    return 1;
}

int clear_tare(char *message)
{
    strcpy(message, "no IDNET_Service");
    return -1;
}

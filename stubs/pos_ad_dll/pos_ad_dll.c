/* Stand-in for pos_ad_dll.dll, the native library of the POS hardware: the cash drawer kick
 * (OpenCashDrawerEx) and the scale tare through the IDNET_Service (clear_tare). No drawer is
 * attached: the kick is only reported on standard error. The tare goes to the scale stand-in
 * (stubs/Scale) at the host:port of pos.ini's [Config] PortName (in the working directory): it
 * sends "T" and returns the code of the answer "T <code>" (240 cleared). Without such an address
 * it answers -1, the code for "no connection between IDNET_Service and the scale"; -8 when the
 * scale does not take the connection, -9 when it does not answer. Built as libpos_ad_dll.so, the
 * name Mono probes for the DllImport "pos_ad_dll.dll". */
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <sys/socket.h>

int OpenCashDrawerEx(void)
{
    fprintf(stderr, "pos_ad_dll: cash drawer kick\n");
    return 1;
}

int clear_tare(char *message)
{
    char line[256], host[64], answer[512];
    int port = 0, section = 0, code = -9;
    size_t got = 0;
    ssize_t n;
    struct sockaddr_in address;
    FILE *ini = fopen("pos.ini", "r");
    int s;
    while (ini != NULL && fgets(line, sizeof line, ini) != NULL)
    {
        if (line[0] == '[')
        {
            section = strncmp(line, "[Config]", 8) == 0;
        }
        else if (section && sscanf(line, "PortName=%63[^:\r\n]:%d", host, &port) == 2)
        {
            break;
        }
    }
    if (ini != NULL)
    {
        fclose(ini);
    }
    memset(&address, 0, sizeof address);
    address.sin_family = AF_INET;
    address.sin_port = htons(port);
    if (port == 0 || inet_pton(AF_INET, host, &address.sin_addr) != 1)
    {
        strcpy(message, "no IDNET_Service");
        return -1;
    }
    s = socket(AF_INET, SOCK_STREAM, 0);
    if (connect(s, (struct sockaddr *)&address, sizeof address) != 0)
    {
        close(s);
        strcpy(message, "no connection");
        return -8;
    }
    send(s, "T\n", 2, 0);
    /* The scale sends its weight lines too; the answer is the line that starts with "T ". */
    while (got < sizeof answer - 1 && (n = recv(s, answer + got, sizeof answer - 1 - got, 0)) > 0)
    {
        got += n;
        answer[got] = 0;
        char *t = strstr(answer, "T ");
        if (t != NULL && strchr(t, '\n') != NULL)
        {
            sscanf(t, "T %d", &code);
            break;
        }
    }
    close(s);
    strcpy(message, code == -9 ? "no answer" : "done");
    return code;
}

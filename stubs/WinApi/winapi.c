/*
 * Stand-in for user32.dll's ExitWindowsEx and Powrprof.dll's SetSuspendState, which only Windows
 * has. Instead of ending the session, each call appends one line with the function's name and its
 * arguments to the file named by SELBERIA_WINAPI_LOG, else to winapi.log in the working folder,
 * and reports success.
 */
#include <stdio.h>
#include <stdlib.h>

static void record(const char *line)
{
    const char *path = getenv("SELBERIA_WINAPI_LOG");
    FILE *file = fopen(path && *path ? path : "winapi.log", "a");

    if (file)
    {
        fputs(line, file);
        fclose(file);
    }
}

int ExitWindowsEx(int operationFlag, int operationReason)
{
    char line[64];

    snprintf(line, sizeof line, "ExitWindowsEx %d %d\n", operationFlag, operationReason);
    record(line);
    return 1;
}

int SetSuspendState(int hibernate, int forceCritical, int disableWakeEvent)
{
    char line[64];

    snprintf(line, sizeof line, "SetSuspendState %d %d %d\n", hibernate, forceCritical, disableWakeEvent);
    record(line);
    return 1;
}

/*
 * Stand-in for the one call the program makes into Windows' Shlwapi.dll, which mono lacks.
 * Built by the project (shlwapi.targets) into the output folder as libShlwapi.so, where mono's
 * DllImport("Shlwapi.dll") finds it. Formats a byte count as that call does: below 1024
 * "N bytes", else three significant digits with KB, MB, GB or TB.
 */
#include <stdio.h>

long StrFormatByteSize(long long size, char *buffer, int bufferSize)
{
    static const char *units[] = { "KB", "MB", "GB", "TB" };
    double value = (double)size;
    int unit = -1;

    if (size < 1024) {
        snprintf(buffer, bufferSize, "%lld bytes", size);
        return (long)buffer;
    }

    do {
        value /= 1024.0;
        unit++;
    } while (value >= 1000.0 && unit < 3);

    /* digits past the third significant one are cut, not rounded */
    if (value < 10.0)
        snprintf(buffer, bufferSize, "%.2f %s", (long long)(value * 100) / 100.0, units[unit]);
    else if (value < 100.0)
        snprintf(buffer, bufferSize, "%.1f %s", (long long)(value * 10) / 10.0, units[unit]);
    else
        snprintf(buffer, bufferSize, "%lld %s", (long long)value, units[unit]);

    return (long)buffer;
}

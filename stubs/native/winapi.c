/* Stand-in for the two Windows calls the programs make (kernel32 GetConsoleWindow, user32
   IsWindowVisible): the host has no console window here. Built into libkernel32.so and
   libuser32.so beside each program by stubs/native/Native.targets. */
#include <unistd.h>
#include <stdint.h>

/* A console "window" exists when standard output is a terminal. */
intptr_t GetConsoleWindow(void)
{
    return isatty(1) ? 1 : 0;
}

/* The console window, when there is one, is the terminal the user sees. */
int IsWindowVisible(intptr_t hwnd)
{
    return hwnd != 0;
}

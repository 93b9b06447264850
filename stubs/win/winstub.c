/* Stand-in for the two Windows console calls the configurator makes (kernel32 GetConsoleWindow,
   user32 ShowWindow). Linux has no console window: there is none to find and none to show. */
#include <stdint.h>

void *GetConsoleWindow(void) { return (void *)0; }

int ShowWindow(void *hWnd, int nCmdShow) { (void)hWnd; (void)nCmdShow; return 0; }

/* Stand-in for user32.dll's SetFocus, built as libuser32.so beside Mongaba.exe where the build
 * does not run on Windows: Program.Main calls SetFocus on the window of the Mongaba that already
 * runs, and Mono would throw DllNotFoundException without it. There are no Win32 windows to focus
 * here, so it returns its argument. */
void *SetFocus(void *hWnd)
{
    return hWnd;
}

/* Stand-in for the Windows kernel32 console API, built off Windows as kernel32.dll.so.
   It gives the program the handle of its one console window; user32.dll.so keeps that window. */
void *GetConsoleWindow(void)
{
    return (void *)1;
}

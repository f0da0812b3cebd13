/* Stand-in for the Windows user32 window API, built off Windows as user32.dll.so.
   It keeps one window's style and rectangle on a fixed 1920x1080 screen in memory and applies
   each call to them as Windows does. It draws nothing. */
typedef struct { int left, top, right, bottom; } RECT;

#define GWL_STYLE -16
#define SWP_NOSIZE 0x0001
#define SWP_NOMOVE 0x0002

static int style = 0x10CF0000; /* WS_VISIBLE | WS_OVERLAPPEDWINDOW, which has WS_SIZEBOX */
static RECT window = { 0, 0, 1000, 600 };

int GetWindowLong(void *hWnd, int nIndex)
{
    return nIndex == GWL_STYLE ? style : 0;
}

int SetWindowLong(void *hWnd, int nIndex, int dwNewLong)
{
    int previous = GetWindowLong(hWnd, nIndex);
    if (nIndex == GWL_STYLE)
        style = dwNewLong;
    return previous;
}

int GetWindowRect(void *hWnd, RECT *lpRect)
{
    *lpRect = window;
    return 1;
}

int SetWindowPos(void *hWnd, void *hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags)
{
    int width = window.right - window.left, height = window.bottom - window.top;
    if (!(uFlags & SWP_NOMOVE)) {
        window.left = X;
        window.top = Y;
    }
    if (!(uFlags & SWP_NOSIZE)) {
        width = cx;
        height = cy;
    }
    window.right = window.left + width;
    window.bottom = window.top + height;
    return 1;
}

int GetSystemMetrics(int nIndex)
{
    return nIndex == 0 ? 1920 : nIndex == 1 ? 1080 : 0;
}

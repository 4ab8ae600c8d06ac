/* Stand-in for user32.dll, the Windows window API, which Mono on Linux doesn't have. Every call answers
   0 ("no such window" / nothing done). Built into bin/libuser32.so; the program's .config maps user32.dll
   to it with a dllmap. Only the functions the Gear code declares. */

int FindWindow(const char *className, const char *windowName) { return 0; }
int SetParent(int child, int newParent) { return 0; }
long long SetWindowPos(long long hWnd, long long insertAfter, long long x, long long y, long long cx, long long cy, long long flags) { return 0; }
int ShowWindow(void *hWnd, int cmdShow) { return 0; }
int SetForegroundWindow(void *hWnd) { return 0; }
int SetWindowText(void *hWnd, const char *text) { return 0; }
int SetWindowLongA(int hWnd, int index, int newLong) { return 0; }
int GetWindowLongA(int hWnd, int index) { return 0; }
int SendDlgItemMessageA(void *hWnd, int id, int msg, void *wParam, void *lParam) { return 0; }

/* Stand-in for the Windows user32/gdi32 calls the program makes (Disegno.cs, Ciclogramma.cs):
 * the cursor position, a replayed mouse click, a window's device context and BitBlt. The
 * program's App.config maps user32.dll and gdi32.dll here for Mono. It reaches no screen: the
 * cursor position is remembered, a window's device context is its handle, and BitBlt, used for
 * the insertion preview, copies nothing. */

static int cursorX, cursorY;

int SetCursorPos(int x, int y) { cursorX = x; cursorY = y; return 1; }

int GetCursorPos(int *point) { point[0] = cursorX; point[1] = cursorY; return 1; }

void mouse_event(unsigned int flags, unsigned int dx, unsigned int dy, unsigned int data, int extraInfo) { }

void *GetDC(void *window) { return window; }

int ReleaseDC(void *window, void *dc) { return 1; }

int BitBlt(void *dest, int x, int y, int width, int height, void *source, int sourceX, int sourceY, int rop) { return 1; }

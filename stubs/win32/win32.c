/*
 * Stand-in for the Windows user32.dll and shell32.dll functions that DalneVik calls and mono
 * lacks on Linux (MessageBeep, ReleaseCapture, SendMessage, ExtractIconEx). Mono finds it through
 * the dllmap in DalneVik.dll.config; the build compiles it with gcc into libwin32.so beside
 * DalneVik.dll. There is no sound, no native caption drag and no icon file here, so each call
 * answers as Windows does when it has nothing to do.
 */

/* user32 MessageBeep: no sound device; reports success. */
int MessageBeep(unsigned int type)
{
    (void)type;
    return 1;
}

/* user32 ReleaseCapture: mono's windows hold no native capture; reports success. */
int ReleaseCapture(void)
{
    return 1;
}

/* user32 SendMessage: no native window receives it, so the caption drag does not start; 0. */
int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

/* shell32 ExtractIconEx: the file holds no icons here; 0 icons extracted. */
int ExtractIconEx(const char *file, int index, void **large, void **small, int count)
{
    (void)file; (void)index; (void)large; (void)small; (void)count;
    return 0;
}

/* Stand-in for the Windows user32 DLL, which Linux does not have: only the two
 * calls that Form2_Load makes. SetClassLongA keeps a value per window and index
 * and returns the one kept before; GetClassLongA returns what is kept (0 at
 * first). Built into libuser32.so, which Mono loads for DllImport("user32"). */
#define SLOTS 64

static struct { int hwnd, index, value, used; } kept[SLOTS];

static int find(int hwnd, int index, int add)
{
    int i;
    for (i = 0; i < SLOTS; i++)
        if (kept[i].used && kept[i].hwnd == hwnd && kept[i].index == index)
            return i;
    if (add)
        for (i = 0; i < SLOTS; i++)
            if (!kept[i].used) {
                kept[i].used = 1;
                kept[i].hwnd = hwnd;
                kept[i].index = index;
                kept[i].value = 0;
                return i;
            }
    return -1;
}

int GetClassLongA(int hwnd, int nIndex)
{
    int i = find(hwnd, nIndex, 0);
    return i < 0 ? 0 : kept[i].value;
}

int SetClassLongA(int hwnd, int nIndex, int dwNewLong)
{
    int i = find(hwnd, nIndex, 1), before;
    if (i < 0)
        return 0;
    before = kept[i].value;
    kept[i].value = dwNewLong;
    return before;
}

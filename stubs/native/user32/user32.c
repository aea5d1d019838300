/* Stand-in for the window-menu calls of user32.dll that 009's FrmGroupRegistation makes in its Load
 * (GetSystemMenu, GetMenuItemCount, RemoveMenu). Each window gets its own copy of the standard window
 * menu (Restore, Move, Size, Minimize, Maximize, a separator, Close) at its first GetSystemMenu;
 * RemoveMenu takes an item out by position (MF_BYPOSITION) or by command id; GetSystemMenu(hWnd, TRUE)
 * gives the window the standard menu back and returns NULL. The menus live in this process only.
 * Build: cc -shared -fPIC -o bin/libUser32.so user32.c (Mono finds it for "User32" beside the program,
 * where 009's build copies it, or on LD_LIBRARY_PATH). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define MF_BYPOSITION 0x400

static const uint32_t standard_items[] = {
    0xF120 /* SC_RESTORE */, 0xF010 /* SC_MOVE */, 0xF000 /* SC_SIZE */, 0xF020 /* SC_MINIMIZE */,
    0xF030 /* SC_MAXIMIZE */, 0 /* separator */, 0xF060 /* SC_CLOSE */
};
#define STANDARD_COUNT (int)(sizeof(standard_items) / sizeof(standard_items[0]))

typedef struct menu {
    void *hwnd;
    int count;
    uint32_t items[STANDARD_COUNT];
    struct menu *next;
} menu;

static menu *menus;

static void reset(menu *m)
{
    m->count = STANDARD_COUNT;
    memcpy(m->items, standard_items, sizeof(standard_items));
}

static menu *find(void *hMenu)
{
    for (menu *m = menus; m; m = m->next)
        if (m == hMenu) return m;
    return NULL;
}

void *GetSystemMenu(void *hWnd, int32_t bRevert)
{
    menu *m;
    for (m = menus; m; m = m->next)
        if (m->hwnd == hWnd) break;
    if (bRevert) {
        if (m) reset(m);
        return NULL;
    }
    if (!m) {
        m = calloc(1, sizeof(menu));
        if (!m) return NULL;
        m->hwnd = hWnd;
        reset(m);
        m->next = menus;
        menus = m;
    }
    return m;
}

int32_t GetMenuItemCount(void *hMenu)
{
    menu *m = find(hMenu);
    return m ? m->count : -1;
}

int32_t RemoveMenu(void *hMenu, int32_t uPosition, int32_t uFlags)
{
    menu *m = find(hMenu);
    int pos = -1;
    if (!m) return 0;
    if (uFlags & MF_BYPOSITION) {
        pos = uPosition;
    } else {
        for (int i = 0; i < m->count; i++)
            if (m->items[i] == (uint32_t)uPosition) { pos = i; break; }
    }
    if (pos < 0 || pos >= m->count) return 0;
    memmove(&m->items[pos], &m->items[pos + 1], (m->count - pos - 1) * sizeof(uint32_t));
    m->count--;
    return 1;
}

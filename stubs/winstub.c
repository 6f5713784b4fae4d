/* Stand-in for Windows off Windows (App.config maps User32.dll and Kernel32.dll here): the four
 * calls HotKeyHelper makes, with a real global atom table and a table of registered hotkeys. It
 * has no keyboard, so it never posts WM_HOTKEY. */
#include <stdlib.h>
#include <string.h>

#define FIRST_ATOM 0xC000
#define ATOMS 0x4000
#define HOTKEYS 256

static char *atom_names[ATOMS];
static int atom_counts[ATOMS];
static struct { int used, id; unsigned int mods; int vk; } hotkeys[HOTKEYS];

unsigned short GlobalAddAtom(const char *name)
{
    int i, free_slot = -1;
    for (i = ATOMS - 1; i >= 0; i--)
    {
        if (!atom_names[i])
            free_slot = i;
        else if (strcmp(atom_names[i], name) == 0)
        {
            atom_counts[i]++;
            return FIRST_ATOM + i;
        }
    }
    if (free_slot < 0)
        return 0;
    atom_names[free_slot] = strdup(name);
    atom_counts[free_slot] = 1;
    return FIRST_ATOM + free_slot;
}

unsigned short GlobalDeleteAtom(unsigned short atom)
{
    int i = atom - FIRST_ATOM;
    if (atom < FIRST_ATOM || !atom_names[i])
        return atom;
    if (--atom_counts[i] == 0)
    {
        free(atom_names[i]);
        atom_names[i] = NULL;
    }
    return 0;
}

int RegisterHotKey(void *hwnd, int id, unsigned int mods, int vk)
{
    int i, free_slot = -1;
    for (i = HOTKEYS - 1; i >= 0; i--)
    {
        if (!hotkeys[i].used)
            free_slot = i;
        else if (hotkeys[i].id == id || (hotkeys[i].mods == mods && hotkeys[i].vk == vk))
            return 0;
    }
    if (free_slot < 0)
        return 0;
    hotkeys[free_slot].used = 1;
    hotkeys[free_slot].id = id;
    hotkeys[free_slot].mods = mods;
    hotkeys[free_slot].vk = vk;
    return 1;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int i;
    for (i = 0; i < HOTKEYS; i++)
    {
        if (hotkeys[i].used && hotkeys[i].id == id)
        {
            hotkeys[i].used = 0;
            return 1;
        }
    }
    return 0;
}

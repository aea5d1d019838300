/* Stand-in for shlwapi.dll's StrCmpLogicalW, which 005's NaturalStringComparer calls to sort the volumes
 * 007's Get-NimVolume writes: strings compare as Explorer sorts names, ignoring case, with each run of
 * digits compared as a number ("disk2" before "disk10"). Strings are UTF-16, as CharSet.Unicode passes them.
 * Build: cc -shared -fPIC -o bin/libshlwapi.so shlwapi.c (Mono finds it for "shlwapi.dll" beside the
 * assembly that calls it, where 007's build copies it, or on LD_LIBRARY_PATH). */
#include <stdint.h>

static int is_digit(uint16_t c)
{
    return c >= '0' && c <= '9';
}

static uint16_t fold(uint16_t c)
{
    return (c >= 'A' && c <= 'Z') ? (uint16_t)(c - 'A' + 'a') : c;
}

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    while (*a && *b) {
        if (is_digit(*a) && is_digit(*b)) {
            const uint16_t *ea, *eb;
            int la, lb;
            while (*a == '0' && is_digit(a[1])) a++;
            while (*b == '0' && is_digit(b[1])) b++;
            for (ea = a; is_digit(*ea); ea++) ;
            for (eb = b; is_digit(*eb); eb++) ;
            la = (int)(ea - a);
            lb = (int)(eb - b);
            if (la != lb) return la < lb ? -1 : 1;
            for (; a < ea; a++, b++) {
                if (*a != *b) return *a < *b ? -1 : 1;
            }
            continue;
        }
        if (fold(*a) != fold(*b)) return fold(*a) < fold(*b) ? -1 : 1;
        a++;
        b++;
    }
    if (*a) return 1;
    if (*b) return -1;
    return 0;
}

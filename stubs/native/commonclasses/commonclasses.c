/* Stand-in for commonclasses.dll's Encrypt and Decrypt, the secret store 005's CHAPEncryptionHelper
 * P/Invokes (cdecl, BSTR in and out) for the CHAP credentials CHAPManager keeps. A blob is a random
 * 12-byte nonce, then 8 check bytes and the value's UTF-16 text, both encrypted with ChaCha20 (RFC 8439)
 * under a key derived from /etc/machine-id: the same value encrypts differently each time, and only this
 * machine decrypts it. Every context is machine-wide (the code passes LocalMachine). Results are Win32
 * error codes. Built by stubs/native/build.sh; 005 copies libcommonclasses.so beside its assembly, where
 * Mono finds it for "commonclasses.dll". */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/random.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define NONCE 12
#define CHECK 8

static uint32_t load32(const uint8_t *p)
{
    return p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24;
}

static void qr(uint32_t *x, int a, int b, int c, int d)
{
    x[a] += x[b]; x[d] ^= x[a]; x[d] = x[d] << 16 | x[d] >> 16;
    x[c] += x[d]; x[b] ^= x[c]; x[b] = x[b] << 12 | x[b] >> 20;
    x[a] += x[b]; x[d] ^= x[a]; x[d] = x[d] << 8 | x[d] >> 24;
    x[c] += x[d]; x[b] ^= x[c]; x[b] = x[b] << 7 | x[b] >> 25;
}

/* One 64-byte ChaCha20 block of the key, block counter and nonce. */
static void chacha_block(const uint8_t key[32], uint32_t counter, const uint8_t nonce[NONCE], uint8_t out[64])
{
    uint32_t s[16] = { 0x61707865, 0x3320646e, 0x79622d32, 0x6b206574 }, x[16];
    int i;
    for (i = 0; i < 8; i++) s[4 + i] = load32(key + 4 * i);
    s[12] = counter;
    for (i = 0; i < 3; i++) s[13 + i] = load32(nonce + 4 * i);
    memcpy(x, s, sizeof x);
    for (i = 0; i < 10; i++) {
        qr(x, 0, 4, 8, 12); qr(x, 1, 5, 9, 13); qr(x, 2, 6, 10, 14); qr(x, 3, 7, 11, 15);
        qr(x, 0, 5, 10, 15); qr(x, 1, 6, 11, 12); qr(x, 2, 7, 8, 13); qr(x, 3, 4, 9, 14);
    }
    for (i = 0; i < 16; i++) {
        uint32_t v = x[i] + s[i];
        out[4 * i] = (uint8_t)v; out[4 * i + 1] = (uint8_t)(v >> 8); out[4 * i + 2] = (uint8_t)(v >> 16); out[4 * i + 3] = (uint8_t)(v >> 24);
    }
}

/* The machine key: the ChaCha20 block of the machine id (as key) under a fixed label. */
static int machine_key(uint8_t key[32])
{
    static const uint8_t label[NONCE] = "commonclass";
    uint8_t id[32] = { 0 }, block[64];
    FILE *f = fopen("/etc/machine-id", "r");
    size_t n = f ? fread(id, 1, sizeof id, f) : 0;
    if (f) fclose(f);
    if (n == 0) return 0;
    chacha_block(id, 0, label, block);
    memcpy(key, block, 32);
    return 1;
}

/* Encrypts or decrypts buf in place (blocks from counter 1). */
static void chacha_xor(const uint8_t key[32], const uint8_t nonce[NONCE], uint8_t *buf, size_t len)
{
    uint8_t block[64];
    size_t i;
    for (i = 0; i < len; i++) {
        if (i % 64 == 0) chacha_block(key, 1 + (uint32_t)(i / 64), nonce, block);
        buf[i] ^= block[i % 64];
    }
}

int Encrypt(const uint16_t *value, uint8_t *out, int outSize, int context, int *returned)
{
    uint8_t key[32];
    uint32_t bytes;
    (void)context;
    if (!value || !out || !returned) return ERROR_INVALID_PARAMETER;
    bytes = *((const uint32_t *)value - 1);   /* a BSTR's byte length precedes its text */
    *returned = (int)(NONCE + CHECK + bytes);
    if (*returned > outSize) return ERROR_INSUFFICIENT_BUFFER;
    if (!machine_key(key)) return ERROR_FILE_NOT_FOUND;
    if (getrandom(out, NONCE, 0) != NONCE) return ERROR_INVALID_DATA;
    memset(out + NONCE, 0, CHECK);
    memcpy(out + NONCE + CHECK, value, bytes);
    chacha_xor(key, out, out + NONCE, CHECK + bytes);
    return 0;
}

int Decrypt(const uint8_t *in, int inSize, uint16_t **value)
{
    uint8_t key[32], *plain;
    uint32_t bytes;
    int i;
    *value = NULL;
    if (!in || inSize < NONCE + CHECK || (inSize - NONCE - CHECK) % 2) return ERROR_INVALID_DATA;
    if (!machine_key(key)) return ERROR_FILE_NOT_FOUND;
    bytes = (uint32_t)(inSize - NONCE - CHECK);
    /* The BSTR the caller frees: its byte length, the text, a terminating NUL. */
    plain = malloc(4 + CHECK + bytes + 2);
    if (!plain) return ERROR_INVALID_DATA;
    memcpy(plain + 4, in + NONCE, CHECK + bytes);
    chacha_xor(key, in, plain + 4, CHECK + bytes);
    for (i = 0; i < CHECK; i++) {
        if (plain[4 + i]) {
            free(plain);
            return ERROR_INVALID_DATA;   /* another machine's key, or a damaged blob */
        }
    }
    memmove(plain + 4, plain + 4 + CHECK, bytes);
    memcpy(plain, &bytes, 4);
    plain[4 + bytes] = plain[5 + bytes] = 0;
    *value = (uint16_t *)(plain + 4);
    return 0;
}

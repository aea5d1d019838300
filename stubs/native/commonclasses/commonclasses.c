/* Stand-in for commonclasses.dll's Encrypt and Decrypt, the secret store 005's CHAPEncryptionHelper
 * P/Invokes (cdecl, BSTR in and out) for the CHAP credentials CHAPManager keeps. OpenSSL's libcrypto
 * does the work: the key is HKDF-SHA256 of /etc/machine-id, and a blob is a random 12-byte nonce, the
 * value's UTF-16 text encrypted with ChaCha20-Poly1305, then the 16-byte tag. The same value encrypts
 * differently each time, and only this machine decrypts it (a damaged blob or another machine's fails
 * the tag). Every context is machine-wide (the code passes LocalMachine). Results are Win32 error
 * codes. Built by stubs/native/build.sh; 005 copies libcommonclasses.so beside its assembly, where
 * Mono finds it for "commonclasses.dll". */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <openssl/evp.h>
#include <openssl/kdf.h>
#include <openssl/rand.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define NONCE 12
#define TAG 16

/* The machine key: HKDF-SHA256 of the machine id under a fixed label. */
static int machine_key(uint8_t key[32])
{
    static const char label[] = "commonclasses CHAP store";
    uint8_t id[64];
    size_t n, keylen = 32;
    int ok;
    EVP_PKEY_CTX *ctx;
    FILE *f = fopen("/etc/machine-id", "r");
    n = f ? fread(id, 1, sizeof id, f) : 0;
    if (f) fclose(f);
    if (n == 0) return 0;
    ctx = EVP_PKEY_CTX_new_id(EVP_PKEY_HKDF, NULL);
    ok = ctx && EVP_PKEY_derive_init(ctx) > 0 && EVP_PKEY_CTX_set_hkdf_md(ctx, EVP_sha256()) > 0
        && EVP_PKEY_CTX_set1_hkdf_key(ctx, id, (int)n) > 0
        && EVP_PKEY_CTX_add1_hkdf_info(ctx, (const unsigned char *)label, sizeof label - 1) > 0
        && EVP_PKEY_derive(ctx, key, &keylen) > 0;
    EVP_PKEY_CTX_free(ctx);
    return ok;
}

/* ChaCha20-Poly1305 of len bytes from in to out; the tag is written (enc) or checked (!enc). */
static int aead(int enc, const uint8_t *nonce, const uint8_t *in, int len, uint8_t *out, uint8_t *tag)
{
    uint8_t key[32];
    int n, ok;
    EVP_CIPHER_CTX *ctx;
    if (!machine_key(key)) return ERROR_FILE_NOT_FOUND;
    ctx = EVP_CIPHER_CTX_new();
    ok = ctx && EVP_CipherInit_ex(ctx, EVP_chacha20_poly1305(), NULL, key, nonce, enc) > 0
        && (enc || EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_AEAD_SET_TAG, TAG, tag) > 0)
        && EVP_CipherUpdate(ctx, out, &n, in, len) > 0
        && EVP_CipherFinal_ex(ctx, out + n, &n) > 0
        && (!enc || EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_AEAD_GET_TAG, TAG, tag) > 0);
    EVP_CIPHER_CTX_free(ctx);
    return ok ? 0 : ERROR_INVALID_DATA;
}

int Encrypt(const uint16_t *value, uint8_t *out, int outSize, int context, int *returned)
{
    uint32_t bytes;
    (void)context;
    if (!value || !out || !returned) return ERROR_INVALID_PARAMETER;
    bytes = *((const uint32_t *)value - 1);   /* a BSTR's byte length precedes its text */
    *returned = (int)(NONCE + bytes + TAG);
    if (*returned > outSize) return ERROR_INSUFFICIENT_BUFFER;
    if (RAND_bytes(out, NONCE) != 1) return ERROR_INVALID_DATA;
    return aead(1, out, (const uint8_t *)value, (int)bytes, out + NONCE, out + NONCE + bytes);
}

int Decrypt(const uint8_t *in, int inSize, uint16_t **value)
{
    uint8_t *plain, tag[TAG];
    uint32_t bytes;
    int ret;
    *value = NULL;
    if (!in || inSize < NONCE + TAG || (inSize - NONCE - TAG) % 2) return ERROR_INVALID_DATA;
    bytes = (uint32_t)(inSize - NONCE - TAG);
    memcpy(tag, in + NONCE + bytes, TAG);
    /* The BSTR the caller frees: its byte length, the text, a terminating NUL. */
    plain = malloc(4 + bytes + 2);
    if (!plain) return ERROR_INVALID_DATA;
    ret = aead(0, in, in + NONCE, (int)bytes, plain + 4, tag);
    if (ret) {
        free(plain);
        return ret;   /* another machine's key, or a damaged blob */
    }
    memcpy(plain, &bytes, 4);
    plain[4 + bytes] = plain[5 + bytes] = 0;
    *value = (uint16_t *)(plain + 4);
    return 0;
}

/*
 * Stands in for XceedZip.dll, the native Xceed Zip / Xceed Compression library
 * that Common's XCeedCompressor calls. Mono loads it in its place through the
 * dllmap in 002_Common/Common.dll.config.
 *
 * Xceed's licence key is not in the repository and none is made, so every call
 * refuses: the zip and compression calls return xerNotLicensed (530), the
 * factories and the allocator return a null handle, the bool calls return
 * false and the getters write an empty string into the caller's buffer.
 *
 * Build: gcc -shared -fPIC -o stubs/XceedZip/bin/libXceedZip.so stubs/XceedZip/XceedZip.c
 */
#define XER_NOT_LICENSED 530

void *XzCreateXceedZipA(const char *license) { return 0; }
void *XcCreateXceedCompressionA(const char *key) { return 0; }
void XcDestroyXceedCompression(void *handle) { }
int XceedZipInitDLL(void) { return 0; }
int XceedZipShutdownDLL(void) { return 0; }

void XzAddFilesToProcessA(void *handle, const char *fileName) { }
void XzSetZipFilenameA(void *handle, const char *fileName) { }
int XzGetZipFilenameA(void *handle, char *fileName, int maxLength)
{
    if (fileName && maxLength > 0) *fileName = 0;
    return XER_NOT_LICENSED;
}
void XzSetUnzipToFolderA(void *handle, const char *path) { }
void XzGetUnzipToFolderA(void *handle, char *path, int maxLength)
{
    if (path && maxLength > 0) *path = 0;
}
int XzGetPreservePaths(void *handle) { return 0; }
void XzSetPreservePaths(void *handle, int value) { }
int XzZip(void *handle) { return XER_NOT_LICENSED; }
int XzUnzip(void *handle) { return XER_NOT_LICENSED; }

void *XzAlloc(int dataSize) { return 0; }
void XzFree(void *ptr) { }

int XcCompress(void *handle, const unsigned char *bytesToCompress, int bytesToCompressLength,
               void **bytesCompressed, int *bytesCompressedLength, int isEndOfData)
{
    if (bytesCompressedLength) *bytesCompressedLength = 0;
    return XER_NOT_LICENSED;
}
int XcUncompress(void *handle, const unsigned char *bytesCompressed, int bytesCompressedLength,
                 void **bytesUncompressed, int *bytesUncompressedLength, int isEndOfData)
{
    if (bytesUncompressed) *bytesUncompressed = 0;
    if (bytesUncompressedLength) *bytesUncompressedLength = 0;
    return XER_NOT_LICENSED;
}
void XcSetEncryptionPassword(void *handle, const char *password) { }

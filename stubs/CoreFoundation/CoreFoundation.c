/*
 * Stand-in for the CoreFoundation.dll export CFPropertyListToXML that PriviZo.SDK.Utility calls to
 * turn a binary plist into an XML one; Windows' CoreFoundation.dll does not exist here. Mono finds it
 * through the dllmap in PriviZo.SDK.Utility.dll.config; the build compiles it with gcc into
 * libCoreFoundation.so beside PriviZo.SDK.Utility.dll. The reading and writing are Debian's libplist.
 */
#include <plist/plist.h>
#include <stdio.h>
#include <stdlib.h>

/* Reads the binary plist srcFile and writes it to tarFile as an XML plist: 1 when written, else 0. */
int CFPropertyListToXML(char *srcFile, char *tarFile)
{
    FILE *f = fopen(srcFile, "rb");
    if (f == NULL)
        return 0;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *bin = malloc(size > 0 ? size : 1);
    size_t got = fread(bin, 1, size, f);
    fclose(f);

    plist_t plist = NULL;
    plist_from_bin(bin, (uint32_t)got, &plist);
    free(bin);
    if (plist == NULL)
        return 0;

    char *xml = NULL;
    uint32_t length = 0;
    plist_to_xml(plist, &xml, &length);
    plist_free(plist);
    f = fopen(tarFile, "wb");
    int written = xml != NULL && f != NULL && fwrite(xml, 1, length, f) == length;
    if (f != NULL)
        fclose(f);
    plist_to_xml_free(xml);
    return written;
}

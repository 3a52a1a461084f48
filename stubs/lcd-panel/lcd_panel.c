/*
 * Stand-in for the 240x240 USB LCD panel (a device: not rebuilt). Built as libusb-1.0.so.0 and
 * loaded through LD_LIBRARY_PATH, it exports just the libusb functions that
 * stubs/LibUsbDotNet calls and presents one device, 1F3A:B128.
 * In the folder that LCD_PANEL_DIR names (default: the working folder) it appends each control
 * transfer as one line of hex bytes to control.log, and writes each whole frame (115,712 bytes
 * of bulk data after the 81 01 display command) to frame.rgb565.
 * While a file named busy is in that folder, the panel is held by another program: opening it and
 * control transfers fail with LIBUSB_ERROR_BUSY.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FRAME_LENGTH (240 * 240 * 2 + 512)

static int context_token, device_token, handle_token;
static void *device_list[2] = { &device_token, NULL };
static unsigned char frame[FRAME_LENGTH];
static int frame_position = -1;

static const char *panel_path(char *path, size_t size, const char *name)
{
    const char *dir = getenv("LCD_PANEL_DIR");
    snprintf(path, size, "%s/%s", dir && *dir ? dir : ".", name);
    return path;
}

static FILE *open_panel_file(const char *name, const char *mode)
{
    char path[4096];
    return fopen(panel_path(path, sizeof path, name), mode);
}

static int busy(void)
{
    FILE *marker = open_panel_file("busy", "r");
    if (marker == NULL)
        return 0;
    fclose(marker);
    return 1;
}

int libusb_init(void **context) { *context = &context_token; return 0; }
void libusb_set_debug(void *context, int level) { }
void *libusb_ref_device(void *device) { return device; }
void libusb_free_device_list(void **list, int unref) { }

long libusb_get_device_list(void *context, void ***list)
{
    *list = device_list;
    return 1;
}

int libusb_get_device_descriptor(void *device, unsigned char *descriptor)
{
    static const unsigned char panel[18] = { 18, 1, 0x00, 0x02, 0, 0, 0, 64,
                                             0x3A, 0x1F, 0x28, 0xB1, 0x00, 0x01, 1, 2, 3, 1 };
    memcpy(descriptor, panel, sizeof panel);
    return 0;
}

int libusb_open(void *device, void **handle)
{
    if (busy())
        return -6;
    *handle = &handle_token;
    return 0;
}
int libusb_set_auto_detach_kernel_driver(void *handle, int enable) { return 0; }
int libusb_claim_interface(void *handle, int interface_number) { return 0; }

int libusb_control_transfer(void *handle, unsigned char request_type, unsigned char request,
                            unsigned short value, unsigned short index, unsigned char *data,
                            unsigned short length, unsigned int timeout)
{
    if (busy())
        return -6;
    FILE *log = open_panel_file("control.log", "a");
    if (log == NULL)
        return -1;
    for (int i = 0; i < length; i++)
        fprintf(log, i ? " %02x" : "%02x", data[i]);
    fputc('\n', log);
    fclose(log);
    if (length >= 2 && data[0] == 0x81 && data[1] == 0x01)
        frame_position = 0;
    return length;
}

int libusb_bulk_transfer(void *handle, unsigned char endpoint, unsigned char *data, int length,
                         int *transferred, unsigned int timeout)
{
    *transferred = length;
    if (frame_position < 0)
        return 0;
    if (frame_position + length > FRAME_LENGTH)
        length = FRAME_LENGTH - frame_position;
    memcpy(frame + frame_position, data, length);
    frame_position += length;
    if (frame_position == FRAME_LENGTH) {
        /* Written whole under another name first, so a reader never sees half a frame. */
        FILE *out = open_panel_file("frame.rgb565.part", "wb");
        if (out != NULL) {
            fwrite(frame, 1, FRAME_LENGTH, out);
            fclose(out);
            char from[4096], to[4096];
            rename(panel_path(from, sizeof from, "frame.rgb565.part"),
                   panel_path(to, sizeof to, "frame.rgb565"));
        }
        frame_position = -1;
    }
    return 0;
}

/*
 * Stand-in for user32.dll, built as libuser32.so: MessageBeep, which MsgBoxYN calls before each
 * question. A speaker is a device, so the beep is a plain stand-in that reports success.
 */
int MessageBeep(unsigned int uType)
{
	(void)uType;
	return 1;
}

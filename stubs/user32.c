/*
 * Stand-in for Windows' user32.dll, built as libuser32.so, which Mono loads for
 * [DllImport("user32.dll")]. It holds the four functions FormMain calls and does nothing with
 * them: there are no Windows window handles or messages under Mono's X11 driver.
 */
int SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
	return 0;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
	return 0;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
	return 1;
}

int SetForegroundWindow(void *hWnd)
{
	return 1;
}

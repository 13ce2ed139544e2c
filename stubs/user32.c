/* Stand-in for Windows' user32, so the window-drag code of frmGame (moverForm) runs under Mono.
   It holds only the two functions the game imports, and each does nothing: the window does not move. */

void ReleaseCapture(void)
{
}

void SendMessage(void *hWnd, int wMsg, int wParam, int lParam)
{
}

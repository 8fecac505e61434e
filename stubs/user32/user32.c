/* Stands in for Windows' user32.dll, which this machine lacks, for the five functions that
 * AssetTracker's main form imports (tray handling and the second-start check). Each does nothing
 * and returns success. Built into libuser32.so next to AssetTracker.exe by AssetTracker.csproj;
 * AssetTracker.exe.config (from App.config) maps user32.dll to it with a dllmap. */
int ShowWindow(void *hWnd, int nCmdShow) { return 1; }
int UpdateWindow(void *hWnd) { return 1; }
void SwitchToThisWindow(void *hWnd, int fAltTab) { }
int BringWindowToTop(void *hWnd) { return 1; }
void *SetActiveWindow(void *hWnd) { return hWnd; }

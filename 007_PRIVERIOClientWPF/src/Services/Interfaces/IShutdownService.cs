/*
 * Init receives a native window handle and DeInit is its counterpart. Four events ask the owner to
 * show, hide, close or terminate the parent window.
 */
using System;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface IShutdownService
{
    void Init(nint hwnd);
    void DeInit();

    public event EventHandler ShowParentWindow;
    public event EventHandler HideParentWindow;
    public event EventHandler Close;
    public event EventHandler Terminate;
}

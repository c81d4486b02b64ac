/*
 * Defines a UI page that the host displays through FE, finds by Name and restores focus on through
 * LastFocus. Its enter and leave hooks come in push, pop and plain pairs, each given the game, the
 * neighbouring page and the caller's argument. _enter and _leave take no page at all.
 */
using System;
using System.Windows.Controls;
using cytevan.game;

namespace cytevan.game.play
{
  public interface PageInterface
  {
    System.Windows.FrameworkElement FE { get; }

    String Name { get; }
    String LastFocus { get; set; }

    /// <summary>
    /// Обработчик компоненты LastFocus
    /// </summary>
    /// <param name="lastFocusButton">идентификатор Name предидущей компоненты LastFocus</param>
    void OnLastFocus(String lastFocusButton);

    void enterPush(IGame play, PageInterface upPage, Object arg);
    void leavePush(IGame play, PageInterface newPage, Object arg);

    void enterPop(IGame play, PageInterface prevPage, Object arg);
    void leavePop(IGame play, PageInterface upPage, Object arg);

    void enter(IGame play, PageInterface prevPage, Object arg);
    void leave(IGame play, PageInterface newPage, Object arg);

    void _enter(IGame play, Object arg);
    void _leave(IGame play, Object arg);
  }
}

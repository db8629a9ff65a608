/*
 * Declares three delegate signatures; SourceEventHandler has no access modifier, so it defaults to
 * internal.
 */
namespace AircraftSystems
{
    public delegate bool? NullableBoolFunc();

    internal delegate void ObjectEventHandler(object sender, _LQtjhyHXgSvTnAkiVCb4MhKPCci e);

    delegate void SourceEventHandler(object source, _OD4eGmARhgDvwJHQycgCwsclvcP e);
}

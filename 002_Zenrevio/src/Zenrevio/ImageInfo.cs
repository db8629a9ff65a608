/*
 * Base for pressure sources: registers itself as a demand dependency of its target and keeps a
 * smoothed pressure.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
internal abstract class ImageInfo : Element
{
    protected abstract bool ProcessDirectory();

    protected abstract double CloseView();

    public ImageInfo(string name, Element target) : base(name)
    {
        this.el = target;
        target.processDemand_dependsOn(this);
    }

    protected Element el;

    internal double curentPressure;

    public override void processState()
    {
        // Halves the gap each tick: from 0 toward 300 it goes 150, 225, 262.5.
        this.curentPressure = 0.5 * this.curentPressure + 0.5 * this.CloseView();
    }
}
}

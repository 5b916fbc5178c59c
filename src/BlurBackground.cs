using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Platform;
using Avalonia.Rendering.SceneGraph;
using Avalonia.Skia;
using SkiaSharp;

namespace LorvaTro.Glassmorphism;

/// <summary>
/// Draws a blurred copy of what has been rendered behind it, within its bounds.
/// </summary>
public class BlurBackground : Control
{
    public override void Render(DrawingContext context)
    {
        context.Custom(new BlurDrawOperation(new Rect(Bounds.Size)));
    }

    private sealed class BlurDrawOperation : ICustomDrawOperation
    {
        private const float BlurSigma = 12;

        public BlurDrawOperation(Rect bounds)
        {
            Bounds = bounds;
        }

        public Rect Bounds { get; }

        public bool HitTest(Point p) => false;

        public bool Equals(ICustomDrawOperation other) => other is BlurDrawOperation op && op.Bounds == Bounds;

        public void Render(ImmediateDrawingContext context)
        {
            var leaseFeature = context.TryGetFeature<ISkiaSharpApiLeaseFeature>();
            if (leaseFeature == null)
                return;
            using var lease = leaseFeature.Lease();
            var canvas = lease.SkCanvas;
            if (lease.SkSurface is not { } surface)
                return;

            var local = new SKRect(0, 0, (float)Bounds.Width, (float)Bounds.Height);
            canvas.Save();
            canvas.ClipRect(local);
            // Only the part that this frame has drawn: outside the clip the surface may still hold the
            // last frame, this blur included.
            var area = canvas.DeviceClipBounds;
            using var snapshot = surface.Snapshot(area);
            if (snapshot != null)
            {
                // The snapshot's edges stretch out past the clip, so that the blur keeps them opaque.
                using var shader = snapshot.ToShader(SKShaderTileMode.Clamp, SKShaderTileMode.Clamp,
                    SKMatrix.CreateTranslation(area.Left, area.Top));
                using var blur = SKImageFilter.CreateBlur(BlurSigma, BlurSigma);
                using var paint = new SKPaint { Shader = shader, ImageFilter = blur };
                canvas.ResetMatrix();
                canvas.DrawRect(SKRect.Inflate(area, 3 * BlurSigma, 3 * BlurSigma), paint);
            }
            canvas.Restore();
        }

        public void Dispose()
        {
        }
    }
}

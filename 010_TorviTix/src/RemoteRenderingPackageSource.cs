/*
 * Gathers the resources a rendering walk uses and gives each one a small integer ID, so operations
 * can refer to a pen, brush, font, path or format by number. Equal items share one ID through
 * ItemBag. FontBag splits each font into a family and a raw font, and images are stored as PNG
 * bytes without sharing. Operations keep the order in which Add is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace TorviTix {
    public class RemoteRenderingPackageSource {
        public IEnumerable<RemotePen> GetPens() {
            return _penBag.Get();
        }

        public IEnumerable<RemoteBrush> GetBrushes() {
            return _brushBag.Get();
        }

        public IEnumerable<RemoteFontRaw> GetFonts() {
            return _fontBag.GetFonts();
        }

        public IEnumerable<RemoteFontFamily> GetFontFamilies() {
            return _fontBag.GetFamilies();
        }

        public IEnumerable<RemoteGraphicsPath> GetPaths() {
            return _pathBag.GetList();
        }

        public IEnumerable<RemoteStringFormat> GetFormats() {
            return _formatBag.GetList();
        }

        public IEnumerable<byte[]> GetImages() {
            return _imageBag;
        }

        #region Inout_Picture

        /// <summary>
        /// Each access copies the keys into a new list, so changes to the returned list never reach
        /// the bag.
        /// </summary>
        public List<RemotePen> Pens => _penBag.GetList();

        public List<RemoteBrush> Brushes => _brushBag.GetList();

        public List<RemoteFontRaw> Fonts => _fontBag.GetFonts().ToList();

        public List<RemoteFontFamily> FontsFamilies => _fontBag.GetFamilies().ToList();

        public List<RemoteGraphicsPath> Paths => _pathBag.GetList();

        public List<RemoteStringFormat> Formats => _formatBag.GetList();

        
        public List<DisplayOperation> Operations { get; } = new List<DisplayOperation>();

        public void Add(DisplayOperation operation) {
            Operations.Add(operation);
        }
        #endregion

        /// <summary>
        /// Images are never matched against earlier ones. The ID is the count before adding, so the
        /// first call returns 0, and saving the same bitmap twice yields 0 and 1 with two PNG
        /// copies.
        /// </summary>
        public int GetId(RemoteBitmap image) {
            var id = _imageBag.Count;
            var ms = new MemoryStream();
            image.Bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            
            _imageBag.Add(ms.ToArray());
            return id;
        }

        public int GetId(RemotePen pen) {
            return _penBag.GetId(pen);
        }

        public int GetId(RemoteBrush brush) {
            return _brushBag.GetId(brush);
        }

        public int GetId(RemoteFont font) {
            return _fontBag.GetId(font);
        }

        public int GetId(RemoteGraphicsPath path) {
            return _pathBag.GetId(path);
        }

        public int GetId(RemoteStringFormat format) {
            return _formatBag.GetId(format);
        }

        private readonly ItemBag<RemotePen> _penBag     = new ItemBag<RemotePen>();
        private readonly ItemBag<RemoteBrush> _brushBag = new ItemBag<RemoteBrush>();

        private readonly FontBag _fontBag = new FontBag();

        private readonly ItemBag<RemoteGraphicsPath> _pathBag  = new ItemBag<RemoteGraphicsPath>();
        private readonly ItemBag<RemoteStringFormat> _formatBag = new ItemBag<RemoteStringFormat>();

        private readonly List<byte[]> _imageBag = new List<byte[]>();

        /// <summary>
        /// Gives equal items one ID, numbered from 0 in order of first sight. The item type's
        /// equality and hash code decide which items count as equal.
        /// </summary>
        private class ItemBag<T> {
            private readonly Dictionary<T, int> _items = new Dictionary<T, int>();

            private readonly ReaderWriterLockSlim _itemLock =
                new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

            private int _itemCount;

            public int GetId(T item) {
                // An already known item needs only the shared read lock.
                _itemLock.EnterReadLock();
                if (_items.TryGetValue(item, out var id)) {
                    _itemLock.ExitReadLock();
                    return id;
                }

                _itemLock.ExitReadLock();
                _itemLock.EnterWriteLock();
                // Checked again under the write lock because another thread may add the item
                // between releasing the read lock and taking the write lock. Without this check
                // the item would get a second ID.
                if (!_items.TryGetValue(item, out id)) {
                    id         = _itemCount++;
                    _items[item] = id;
                }
                
                _itemLock.ExitWriteLock();
                return id;
            }

            public List<T> GetList() {
                return _items.Keys.ToList();
            }

            public IEnumerable<T> Get() {
                // Returns the dictionary's live key collection rather than a copy.
                return _items.Keys;
            }
        }

        private class FontBag {
            private ItemBag<RemoteFontRaw> _fonts = new ItemBag<RemoteFontRaw>();
            private ItemBag<RemoteFontFamily> _families = new ItemBag<RemoteFontFamily>();
            
            public int GetId(RemoteFont item) {
                // The family gets its own ID and the raw font stores that number. Arial at 9 and
                // at 12 points therefore share family 0 but become fonts 0 and 1.
                var family = _families.GetId(item.FontFamily);
                var font = new RemoteFontRaw {
                    FontFamily = family,
                    Size = item.Size,
                    Style = item.Style,
                    Unit = item.Unit
                };
                
                return _fonts.GetId(font);
            }

            public IEnumerable<RemoteFontRaw> GetFonts() {
                return _fonts.Get();
            }

            public IEnumerable<RemoteFontFamily> GetFamilies() {
                return _families.Get();
            }
        }
    }
}

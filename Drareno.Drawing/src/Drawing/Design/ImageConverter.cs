/*
 * Supplies the base search-path converter with its lookup service by taking
 * ImageContainer.Instance at construction and returning it through the Container property.
 */
using Drareno.Services.Drawing;

namespace Drareno.Drawing.Design
{
    /// <summary>
    /// 表示提供一个类型转换器, 用于在图像路径和实现它的对象之间转换.
    /// </summary>
    public class ImageConverter : SearchPathItemConverter
    {
        private IImageService _container;

        /// <summary>
        /// 获取一个图像服务容器.
        /// </summary>
        protected override ISearchPathService Container
        {
            get
            {
                // The IImageService field can be returned as ISearchPathService because
                // IImageService converts to that interface.
                return _container;
            }
        }

        /// <summary>
        /// 初始化 Drareno.Drawing.Design.ImageConverter 类的新实例.
        /// </summary>
        public ImageConverter()
        {
            // This is the only assignment, so Container returns this service for the converter's
            // whole lifetime.
            _container = ImageContainer.Instance;
        }
    }
}

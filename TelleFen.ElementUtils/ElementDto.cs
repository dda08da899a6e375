namespace TelleFen.ElementUtils.StorageClasses
{
    public class ElementDto
    {
        public string UniqueId { get; set; }
    }
}

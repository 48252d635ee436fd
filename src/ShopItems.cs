/*
 * Data shapes for Json.NET: the news document, the shop document with eight named slots each
 * holding grant strings and a price, and the cosmetics detail response. ItemBitmap pairs a slot
 * name with its image. Json.NET matches property names without regard to case by default, so JSON
 * keys need not share this casing.
 */
using System.Collections.Generic;
using System.Windows.Media.Imaging;

public class LauncherNews
{
    public string Title { get; set; }
    public string Message { get; set; }
}
public class ShopItem
{
    /// <summary>
    /// Only the first entry is read, and it must have the form "prefix:id".
    /// </summary>
    public List<string> ItemGrants { get; set; }
    public int Price { get; set; }
}

public class ShopData
{
    public ShopItem Daily1 { get; set; }
    public ShopItem Daily2 { get; set; }
    public ShopItem Daily3 { get; set; }
    public ShopItem Daily4 { get; set; }
    public ShopItem Daily5 { get; set; }
    public ShopItem Daily6 { get; set; }
    public ShopItem Featured1 { get; set; }
    public ShopItem Featured2 { get; set; }
}

public class ItemBitmap
{
    public string ItemType { get; set; }
    public BitmapImage Bitmap { get; set; }

    public ItemBitmap(string itemType, BitmapImage bitmap)
    {
        ItemType = itemType;
        Bitmap = bitmap;
    }
}

public class ItemDetailsResponse
{
    public int Status { get; set; }
    public ItemDetails Data { get; set; }
}

public class ItemDetails
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public ImagesDetails Images { get; set; }
}

public class ImagesDetails
{
    public string Icon { get; set; }
    public string SmallIcon { get; set; }
}

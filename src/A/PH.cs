// A battle marketplace item (the item, its price tag and label on the marketplace strip) is
// A.MarketplaceItem: the battle files name it PH.
global using PH = A.MarketplaceItem;

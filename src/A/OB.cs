// OB is the name the obfuscated files give A.MarketplaceOffer (ShipTrailRenderer.cs): a shop offer
// with the same constructor (discount, expiry, item, currency) and the five fields WS saves.
global using OB = A.MarketplaceOffer;

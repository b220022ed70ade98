// The reward window the shared panels and the battle drawer open for a mission reward or a
// confirmed purchase is A.CurrencyRewardWindow: its callers name it GF.
global using GF = A.CurrencyRewardWindow;

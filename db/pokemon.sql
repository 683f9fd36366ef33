-- The game's database: MainMenu's Load Game reads game_table, and MainMenuScript's save (the u
-- key) adds a row to it. The levels connect as the local user below.
CREATE DATABASE IF NOT EXISTS pokemon;
CREATE TABLE IF NOT EXISTS pokemon.game_table (
  Name VARCHAR(64) NOT NULL,
  Reputation INT NOT NULL,
  Potions INT NOT NULL,
  Money INT NOT NULL,
  Pokeballs INT NOT NULL,
  x FLOAT NOT NULL,
  y FLOAT NOT NULL,
  z FLOAT NOT NULL
);
CREATE USER IF NOT EXISTS 'pokemon'@'localhost' IDENTIFIED BY 'pokemon';
GRANT ALL ON pokemon.* TO 'pokemon'@'localhost';

// TEMPORARY skeleton of the game classes that src/ uses and does not hold: each is replaced by its real file.








-- The word-similarity tables that the semantic cost models and matchers read (Word1, Word2, similarity).
-- They start empty: load your own similarity values.
CREATE TABLE IF NOT EXISTS tbl_word_similarity_lin (Word1 varchar(100), Word2 varchar(100), similarity double precision);
CREATE TABLE IF NOT EXISTS tbl_word_similarity_wupalmer (Word1 varchar(100), Word2 varchar(100), similarity double precision);
CREATE TABLE IF NOT EXISTS tbl_word_similarity_ontosim (Word1 varchar(100), Word2 varchar(100), similarity double precision);
CREATE TABLE IF NOT EXISTS tbl_word_similarity_SynHypSim (Word1 varchar(100), Word2 varchar(100), similarity double precision);
